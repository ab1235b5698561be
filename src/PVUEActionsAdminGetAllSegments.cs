/*
 * Lists every player segment defined for the title through the PlayFab Admin API and hands them to
 * PlayMaker as an array. The request takes no inputs. In the success callback each returned
 * segment is wrapped in its own GetSegmentResult ScriptableObject, the wrappers replace the
 * contents of segments, and the action finishes. On failure the error code's name is stored and
 * errorEvent is sent.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
[Tooltip("Retrieves an array of player segment definitions. Results from this can be used in subsequent API calls such as GetPlayersInSegment which requires a Segment ID. While segment names can change the ID for that segment will not change.")]
public class PVUEActionsAdminGetAllSegments : FsmStateAction
{   
    [ActionSection("Response Properties")]
    [UIHint(UIHint.Variable)]
    [Tooltip("Array of segments for this title. (Read Only)")]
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
        var request = new PlayFab.AdminModels.GetAllSegmentsRequest();
        PlayFab.PlayFabAdminAPI.GetAllSegments(request,
        result =>
        {
            // The array is sized from the result count, so an empty segment list sets segments to
            // an empty array rather than keeping its old values.
            var Segments = new WeltaLin.AdminModels.GetSegmentResult[result.Segments.Count];
            for(int i = 0; i<result.Segments.Count; i++)
            {
                Segments[i] = ScriptableObject.CreateInstance<WeltaLin.AdminModels.GetSegmentResult>();
                Segments[i].getSegmentResult = result.Segments[i];
            }
            segments.Values = Segments;
            if(log)
            {
                Debug.Log("PVUELog - Getting All Segments was successful (Admin)!");
            }
            Finish();
        },
        errorCall =>
        {
            Debug.Log("PVUELog - There was an error Getting All Segments (Admin)! The error is: '" + errorCall.Error + "'!");
            error.Value = errorCall.Error.ToString();
            Fsm.Event(errorEvent);
            return;
        });
    }
}
}
