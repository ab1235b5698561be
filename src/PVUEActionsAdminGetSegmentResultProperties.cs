/*
 * Unwraps one segment result held in an object variable and copies its identifier, name and AB
 * test parent into string variables. Unlike the by-index variant in this set, it reads a single
 * object and stores no wrapper.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Get Segment Result Info properties.")]
	public class PVUEActionsAdminGetSegmentResultProperties : FsmStateAction
	{
        /// <summary>
        /// Marked as required, and it must hold a GetSegmentResult wrapper even though the tooltip
        /// speaks of an array.
        /// </summary>
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Array of Get Segment Result Info.")]
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(WeltaLin.AdminModels.GetSegmentResult))]
        public FsmObject segment;
        [Tooltip("The index of the item requested from the Get Segment Result Info.")]
        public FsmInt index;

        [ActionSection("Response Properties")]
        [Tooltip("Unique identifier for this segment. (Read Only)")]
        public FsmString segmentID;
        [Tooltip("Segment name. (Read Only)")]
        public FsmString segmentName;
        [Tooltip("Identifier of the segments AB Test, if it is attached to one. (Read Only)")]
        public FsmString abTestParent;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // The as cast gives null for an empty variable or another type, and reading
            // getSegmentResult then throws NullReferenceException.
            GetSegmentResult getSegment = segment.Value as GetSegmentResult;
            PlayFab.AdminModels.GetSegmentResult getSegmentResult = getSegment.getSegmentResult;
            // The three strings are copied straight from the inner admin model with no conversion.
            segmentID.Value = getSegmentResult.Id;
            segmentName.Value = getSegmentResult.Name;
            abTestParent.Value = getSegmentResult.ABTestParent;
            Finish();
        }
	}
}
