/*
 * Fetches one actions-on-players-in-segment task instance by ID from the PlayFab Admin API and
 * copies its details into FSM variables. On success the action and segment IDs are copied as
 * strings. The status summary is wrapped in a new ScriptableObject so that summary can hold it,
 * and then the action finishes. On failure the error code's name is stored and errorEvent is sent.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
[Tooltip("Get information about a ActionsOnPlayersInSegment task instance.")]
public class PVUEActionsAdminCreateActionsOnPlayersInSegmentTaskInstance : FsmStateAction
{   
    [ActionSection("Request Properties")]
    [RequiredField]
    [Tooltip("ID of the requested task instance.")]
    public FsmString taskInstanceId;

    [ActionSection("Response Properties")]
    [RequiredField]
    [Tooltip("Task details related to segment and action. ID of the action to perform on each player in segment. (Read Only)")]
    public FsmString Parameter_ActionId;

    [RequiredField]
    [Tooltip("Task details related to segment and action. ID of the segment to perform actions on. (Read Only)")]
    public FsmString Parameter_SegmentId;

    /// <summary>
    /// UIHint.Variable makes this field accept only an FSM variable, since it receives output.
    /// </summary>
    [UIHint(UIHint.Variable)]
    [Tooltip("Status summary of the actions-on-players-in-segment task instance. (Read Only)")]
    [ObjectType (typeof(PlayFab.AdminModels.ActionsOnPlayersInSegmentTaskSummary))]
    public FsmObject summary;

    [ActionSection("Miscellaneous Properties")]
    [Tooltip("Gets the error string fired.")]
    public FsmString error;

    [Tooltip("Turn on the provide the debug info.")]
    public bool log;
    
    [Tooltip("Fire this event when a Login error is received.")]
    public FsmEvent errorEvent;

    public override void OnEnter()
    {
        var request = new PlayFab.AdminModels.GetTaskInstanceRequest
        {
            TaskInstanceId = taskInstanceId.Value
        };
        PlayFab.PlayFabAdminAPI.GetActionsOnPlayersInSegmentTaskInstance(request,
        result =>
        {
            Parameter_ActionId.Value = result.Parameter.ActionId;
            Parameter_SegmentId.Value = result.Parameter.SegmentId;
            // A new ScriptableObject is created on each successful call; earlier wrappers are not
            // reused.
            var Summary = ScriptableObject.CreateInstance<WeltaLin.AdminModels.ActionsOnPlayersInSegmentTaskSummary>();
            Summary.actionsOnPlayersInSegmentTaskSummary = result.Summary;
            // summary.Value gets the wrapper, not the raw summary, because an FsmObject stores a
            // UnityEngine.Object.
            summary.Value = Summary;

            if(log)
            {
                Debug.Log("PVUELog - Creating Actions On Players in Segment Task Instance was successful (Admin)!");
            }
            Finish();
        },
        errorCall =>
        {
            Debug.Log("PVUELog - There was an error Creating Actions On Players in Segment Task Instance (Admin)! The error is: '" + errorCall.Error + "'!");
            error.Value = errorCall.Error.ToString();
            Fsm.Event(errorEvent);
            return;
        });
    }
}
}
