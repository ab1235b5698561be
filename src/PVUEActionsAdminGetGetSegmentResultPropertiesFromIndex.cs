/*
 * Reads one segment result out of an array variable by position, copies its identifier, name and
 * AB test parent into string variables, and then puts the selected wrapper itself into an object
 * variable. OnEnter does the whole job in one pass and calls Finish, so the action ends on entry.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Get Segment Result Info properties using given index.")]
	public class PVUEActionsAdminGetGetSegmentResultPropertiesFromIndex : FsmStateAction
	{
        /// <summary>
        /// Must be bound to an array variable whose elements are GetSegmentResult wrappers.
        /// </summary>
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Array of Get Segment Result Info.")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.AdminModels.GetSegmentResult), "", 0, 0, 65536)]
        public FsmArray segments;
        [Tooltip("The index of the item requested from the Get Segment Result Info.")]
        public FsmInt index;

        [ActionSection("Response Properties")]
        [Tooltip("Unique identifier for this segment. (Read Only)")]
        public FsmString segmentID;
        [Tooltip("Segment name. (Read Only)")]
        public FsmString segmentName;
        [Tooltip("Identifier of the segments AB Test, if it is attached to one. (Read Only)")]
        public FsmString abTestParent;
        [Tooltip("Store the current Get Segment Result Info.")]
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(WeltaLin.AdminModels.GetSegmentResult))]
        public FsmObject storeSegmentsInfo;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // Values is indexed directly, so an index below zero or at or past the length throws
            // IndexOutOfRangeException. An element of another type becomes null through the as
            // cast and throws on the next line.
            GetSegmentResult getSegment = segments.Values[index.Value] as GetSegmentResult;
            // The element is a wrapper; its getSegmentResult field holds the admin model whose
            // properties are read below.
            PlayFab.AdminModels.GetSegmentResult getSegmentResult = getSegment.getSegmentResult;
            segmentID.Value = getSegmentResult.Id;
            segmentName.Value = getSegmentResult.Name;
            abTestParent.Value = getSegmentResult.ABTestParent;
            // The wrapper is stored, not the inner model, and it is written after the three
            // strings, so a throw above leaves the old stored object in place.
            storeSegmentsInfo.Value = getSegment;
            Finish();
        }
	}
}
