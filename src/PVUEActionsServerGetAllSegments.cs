/*
 * Fetches every player segment definition for the title through the server API and exposes them as
 * an FsmArray of object wrappers. The request carries no parameters. On success each returned
 * segment is wrapped in a newly created ScriptableObject, the wrapper array replaces
 * segments.Values and the action finishes. On failure the error text goes to error and errorEvent
 * fires without finishing.
 */
namespace HutongGames.PlayMaker.Actions
{
	using UnityEngine;
	using PlayFab;
	using PlayFab.ServerModels;
	using WeltaLin.ServerModels;
	using GetSegmentResult = WeltaLin.ServerModels.GetSegmentResult;

	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Retrieves an array of player segment definitions. Results from this can be used in subsequent API calls such as GetPlayersInSegment which requires a Segment ID. While segment names can change the ID for that segment will not change.")]
	public class PVUEActionsServerGetAllSegments : FsmStateAction
	{
		[ActionSection("Response Properties")]
		[Tooltip("Array of segments for this title. (Read Only)")]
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
			GetAllSegmentsRequest request = new GetAllSegmentsRequest();

			PlayFabServerAPI.GetAllSegments(request, result =>
			{
				// The wrapper array is sized to the returned count, so zero segments gives an
				// empty array instead of keeping old values. CreateInstance is used because the
				// wrapper type is a ScriptableObject and must be created through Unity rather than
				// with new.
				GetSegmentResult[] segmentsArray = new GetSegmentResult[result.Segments.Count];
				for (int i = 0; i < result.Segments.Count; i++) {
					segmentsArray[i] = ScriptableObject.CreateInstance<GetSegmentResult>();
					segmentsArray[i].getSegmentResult = result.Segments[i];
				}
				segments.Values = segmentsArray;

				if (log == true)
				{
					Debug.Log("PVUELog - Getting All Segments was successful (Admin)!");
				}
				Finish();

			}, errorCall =>
			{
				Debug.Log("PVUELog - There was an error All Segments (Admin)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			});
		}
	}
}
