/*
 * Lists the segments a given player currently belongs to, using the PlayFab Admin API, and returns
 * them to PlayMaker as an array. OnEnter sends the player ID. The success callback wraps each
 * returned segment in a new GetSegmentResult ScriptableObject, assigns the wrappers to segments
 * and finishes. The failure callback stores the error code's name and sends errorEvent.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
[Tooltip("List all segments that a player currently belongs to at this moment in time.")]
public class PVUEActionsAdminGetPlayerSegments : FsmStateAction
{   
    /// <summary>
    /// playfabID is not marked RequiredField, so the editor allows it to be empty; the value is
    /// sent as it stands.
    /// </summary>
    [ActionSection("Request Properties")]
    [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
    public FsmString playfabID;

    [ActionSection("Response Properties")]
    [UIHint(UIHint.Variable)]
    [Tooltip("Array of segments the requested player currently belongs to. (Read Only)")]
    [ArrayEditor(typeof(WeltaLin.AdminModels.GetSegmentResult))]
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
        var request = new PlayFab.AdminModels.GetPlayersSegmentsRequest
        {
            PlayFabId = playfabID.Value
        };
        PlayFab.PlayFabAdminAPI.GetPlayerSegments(request,
        result =>
        {
            // The wrapping matches the all-segments action, so both actions fill arrays of the
            // same element type.
            var Segments = new WeltaLin.AdminModels.GetSegmentResult[result.Segments.Count];
            for(int i = 0; i<result.Segments.Count; i++)
            {
                Segments[i] = ScriptableObject.CreateInstance<WeltaLin.AdminModels.GetSegmentResult>();
                Segments[i].getSegmentResult = result.Segments[i];
            }
            segments.Values = Segments;
            if(log)
            {
                Debug.Log("PVUELog - Getting Player Segments was successful (Admin)!");
            }
            Finish();
        },
        errorCall =>
        {
            Debug.Log("PVUELog - There was an error Getting Player Segments (Admin)! The error is: '" + errorCall.Error + "'!");
            error.Value = errorCall.Error.ToString();
            Fsm.Event(errorEvent);
            return;
        });
    }
}
}
