/*
 * Pages through the player profiles of one segment. The segment ID, token lifetime, batch size and
 * an optional continuation token go into one request. On success the profile count, the next
 * continuation token and the page of profiles are copied out, with each profile wrapped in a new
 * ScriptableObject. Feeding continuationTokenResult back into continuationToken and entering again
 * requests the next page. On failure the error text is stored and errorEvent fires.
 */
namespace HutongGames.PlayMaker.Actions
{
	using UnityEngine;
	using PlayFab;
	using PlayFab.ServerModels;
	using WeltaLin.ServerModels;
	using PlayerProfile = WeltaLin.ServerModels.PlayerProfile;

	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Allows for paging through all players in a given segment. This API creates a snapshot of all player profiles that match the segment definition at the time of its creation and lives through the Total Seconds to Live, refreshing its life span on each subsequent use of the Continuation Token. Profiles that change during the course of paging will not be reflected in the results. AB Test segments are currently not supported by this operation.")]
	public class PVUEActionsServerGetPlayersInSegment : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[Tooltip("Unique identifier for this segment.")]
		public FsmString segmentID;
		[Tooltip("Number of seconds to keep the continuation token active. After token expiration it is not possible to continue paging results. Default is 300 (5 minutes). Maximum is 1,800 (30 minutes).")]
		public FsmInt secondsToLive;
		[Tooltip("Maximum number of profiles to load. Default is 1,000. Maximum is 10,000.")]
		public FsmInt maxBatchSize;
		[Tooltip("Continuation token if retrieving subsequent pages of results.")]
		public FsmString continuationToken;

		[ActionSection("Response Properties")]

		[Tooltip("Count of profiles matching this segment.")]
		public FsmInt profilesInSegment;
		[Tooltip("Continuation token to use to retrieve subsequent pages of results. If token returns null there are no more results.")]
		public FsmString continuationTokenResult;
		[Tooltip("Array of segments the requested player currently belongs to. (Read Only)")]
		[ArrayEditor(typeof(PlayerProfile))]
		[UIHint(UIHint.FsmObject)]
		public FsmArray playerProfiles;

		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			// secondsToLive and maxBatchSize are FSM ints converted to uint. Convert.ToUInt32
			// throws OverflowException on a negative value, so for example -1 aborts OnEnter
			// before any request is sent, while 0 converts to 0 and is sent as is.
			var request = new GetPlayersInSegmentRequest
			{
				SegmentId = segmentID.Value,
				SecondsToLive = (uint)System.Convert.ToUInt32(secondsToLive.Value),
				MaxBatchSize = (uint)System.Convert.ToUInt32(maxBatchSize.Value),
				ContinuationToken = continuationToken.Value
			};

			PlayFabServerAPI.GetPlayersInSegment(request, result =>
			{
				profilesInSegment.Value = result.ProfilesInSegment;
				// The token is copied unconditionally, so a null token from the server overwrites
				// the previous one instead of leaving it in place.
				continuationTokenResult.Value = result.ContinuationToken;
				// Only this page's profiles are stored. The array is sized to the page count, not
				// to profilesInSegment, and it replaces the previous page.
				PlayerProfile[] PlayerProfileArray = new PlayerProfile[result.PlayerProfiles.Count];
				for (int i = 0; i < result.PlayerProfiles.Count; i++) {
					PlayerProfileArray[i] = ScriptableObject.CreateInstance<PlayerProfile>();
					PlayerProfileArray[i].playerProfile = result.PlayerProfiles[i];
				}
				playerProfiles.Values = PlayerProfileArray;

				if (log == true)
				{
					Debug.Log("PVUELog - Getting Players In Segment was successful (Server)!");
				}
				Finish();

			}, errorCall =>
			{
				Debug.Log("PVUELog - There was an error Getting Players In Segment (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			});
		}
	}
}
