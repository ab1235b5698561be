/*
 * Creates a scheduled PlayFab task that runs an action against every player of a segment, driven
 * from a PlayMaker state. OnEnter packs the action and segment IDs into a task parameter. It nests
 * that parameter in the create request with the name, description, cron schedule and active flag,
 * and sends it through the Admin API. On success the new task's ID is written to taskId and the
 * action finishes. On failure the error code's name goes to error and errorEvent is sent without
 * finishing.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
[Tooltip("Create an ActionsOnPlayersInSegment task, which iterates through all players in a segment to execute action.")]
public class PVUEActionsAdminCreateActionsOnPlayersInSegmentTask : FsmStateAction
{   
    /// <summary>
    /// isActive is a plain bool, not an FsmBool, so it is fixed in the editor and cannot be bound
    /// to an FSM variable.
    /// </summary>
    [ActionSection("Request Properties")]
    [RequiredField]
    [Tooltip("Whether the schedule is active. Inactive schedule will not trigger task execution.")]
    public bool isActive;

    [RequiredField]
    [Tooltip("Name of the task. This is a unique identifier for tasks in the title.")]
    public FsmString name;

    [RequiredField]
    [Tooltip("Task details related to segment and action. ID of the action to perform on each player in segment.")]
    public FsmString Parameter_ActionId;

    [RequiredField]
    [Tooltip("Task details related to segment and action. ID of the segment to perform actions on.")]
    public FsmString Parameter_SegmentId;

    [Tooltip("Description the task.")]
    public FsmString description;

    /// <summary>
    /// The schedule is sent as given and is not checked here, so a malformed cron expression shows
    /// up only as a server error.
    /// </summary>
    [RequiredField]
    [Tooltip("Cron expression for the run schedule of the task. The expression should be in UTC.")]
    public FsmString schedule;

    [ActionSection("Response Properties")]
    [RequiredField]
    [Tooltip("ID of the task.")]
    public FsmString taskId;

    [ActionSection("Miscellaneous Properties")]
    [Tooltip("Gets the error string fired.")]
    public FsmString error;

    [Tooltip("Turn on the provide the debug info.")]
    public bool log;
    
    [Tooltip("Fire this event when a Login error is received.")]
    public FsmEvent errorEvent;

    public override void OnEnter()
    {
        var parameter = new PlayFab.AdminModels.ActionsOnPlayersInSegmentTaskParameter
        {
            ActionId = Parameter_ActionId.Value,
            SegmentId = Parameter_SegmentId.Value
        };

        var request = new PlayFab.AdminModels.CreateActionsOnPlayerSegmentTaskRequest
        {
            IsActive = isActive,
            Name = name.Value,
            Parameter = parameter,
            Description = description.Value,
            Schedule = schedule.Value
        };
        PlayFab.PlayFabAdminAPI.CreateActionsOnPlayersInSegmentTask(request,
        result =>
        {
            // The ID is written before Finish so that any state entered after completion already
            // sees it.
            taskId.Value = result.TaskId;

            if(log)
            {
                Debug.Log("PVUELog - Creating Actions On Players in Segment Task was successful (Admin)!");
            }
            Finish();
        },
        errorCall =>
        {
            Debug.Log("PVUELog - There was an error Creating Actions On Players in Segment Task (Admin)! The error is: '" + errorCall.Error + "'!");
            error.Value = errorCall.Error.ToString();
            Fsm.Event(errorEvent);
            return;
        });
    }
}
}
