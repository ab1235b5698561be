/*
 * Asks the server which segments one player, given by playfabID, belongs to at the moment of the
 * call, and stores them in segments as ScriptableObject wrappers. OnEnter builds the request and
 * returns. The success callback rebuilds the whole array, logs when log is set and finishes. The
 * failure callback writes the error text to error and fires errorEvent, leaving the action
 * unfinished.
 */
namespace HutongGames.PlayMaker.Actions
{
	using UnityEngine;
	using PlayFab;
	using System.Collections.Generic;
	using PlayFab.ServerModels;
	using WeltaLin.ServerModels;
	using GetSegmentResult = WeltaLin.ServerModels.GetSegmentResult;

	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("List all segments that a player currently belongs to at this moment in time.")]
	public class PVUEActionsServerGetPlayerSegments : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString playfabID;

		[ActionSection("Response Properties")]
		[Tooltip("Array of segments the requested player currently belongs to. (Read Only)")]
		[ArrayEditor(typeof(GetSegmentResult))]
		[UIHint(UIHint.FsmObject)]
		public FsmArray segments;

		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		

		public override void OnEnter()
		{
			var request = new GetPlayersSegmentsRequest
			{
				PlayFabId = playfabID.Value
			};

			PlayFabServerAPI.GetPlayerSegments(request, result =>
			{
				// One new wrapper is made per returned segment, each holding the result object.
				// Assigning the new array replaces any contents from an earlier run, and an empty
				// result leaves segments empty.
				GetSegmentResult[] segmentsArray = new GetSegmentResult[result.Segments.Count];
				for (int i = 0; i < result.Segments.Count; i++) {
					segmentsArray[i] = ScriptableObject.CreateInstance<GetSegmentResult>();
					segmentsArray[i].getSegmentResult = result.Segments[i];
				}
				segments.Values = segmentsArray;

				if (log == true)
				{
					Debug.Log("PVUELog - Getting Player Segments was successful (Server)!");
				}
				Finish();

			}, errorCall =>
			{
				Debug.Log("PVUELog - There was an error Getting Player Segments (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			});
		}
	}
}
