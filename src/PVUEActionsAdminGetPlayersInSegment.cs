/*
 * Pages through the player profiles of a segment using the PlayFab Admin API. OnEnter sends the
 * segment ID, page size, token lifetime and any continuation token. The success callback stores
 * the total count, the next continuation token and the page's profiles, each wrapped in its own
 * PlayerProfile ScriptableObject, and then finishes. Reading further pages needs
 * continuationTokenResult passed back as continuationToken on the next run. On failure the error
 * code's name is stored and errorEvent is sent.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
[Tooltip("Allows for paging through all players in a given segment. This API creates a snapshot of all player profiles that match the segment definition at the time of its creation and lives through the Total Seconds to Live, refreshing its life span on each subsequent use of the Continuation Token. Profiles that change during the course of paging will not be reflected in the results. AB Test segments are currently not supported by this operation.")]
public class PVUEActionsAdminGetPlayersInSegment : FsmStateAction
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

    [UIHint(UIHint.Variable)]
    [Tooltip("Array of segments the requested player currently belongs to. (Read Only)")]
    [ArrayEditor(typeof(WeltaLin.AdminModels.PlayerProfile))]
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
        // Convert.ToUInt32 throws OverflowException for a negative int, so secondsToLive and
        // maxBatchSize must be zero or more. For example, 300 becomes 300u, while -1 throws before
        // any request is sent.
        var request = new PlayFab.AdminModels.GetPlayersInSegmentRequest
        {
            SegmentId = segmentID.Value,
            SecondsToLive = System.Convert.ToUInt32(secondsToLive.Value),
            MaxBatchSize = System.Convert.ToUInt32(maxBatchSize.Value),
            ContinuationToken = continuationToken.Value
        };
        PlayFab.PlayFabAdminAPI.GetPlayersInSegment(request,
        result =>
        {
            profilesInSegment.Value = result.ProfilesInSegment;
            // The token is overwritten on every success, so it never keeps the token of an earlier
            // page.
            continuationTokenResult.Value = result.ContinuationToken;
            // The array length follows the number of profiles in this result, which can differ
            // from profilesInSegment, and each call replaces the whole array.
            var PlayerProfiles = new WeltaLin.AdminModels.PlayerProfile[result.PlayerProfiles.Count];
            for(int i = 0; i<result.PlayerProfiles.Count; i++)
            {
                PlayerProfiles[i] = ScriptableObject.CreateInstance<WeltaLin.AdminModels.PlayerProfile>();
                PlayerProfiles[i].playerProfile = result.PlayerProfiles[i];
            }
            playerProfiles.Values = PlayerProfiles;
            if(log)
            {
                Debug.Log("PVUELog - Getting Players In Segment was successful (Admin)!");
            }
            Finish();
        },
        errorCall =>
        {
            Debug.Log("PVUELog - There was an error Getting Players In Segment (Admin)! The error is: '" + errorCall.Error + "'!");
            error.Value = errorCall.Error.ToString();
            Fsm.Event(errorEvent);
            return;
        });
    }
}
}
