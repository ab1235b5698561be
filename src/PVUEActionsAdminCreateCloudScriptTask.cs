/*
 * Creates a scheduled PlayFab task that runs a named CloudScript function, driven from a PlayMaker
 * state. OnEnter builds the task parameter from the function name and the argument object. It
 * wraps that parameter with the task's name, description, cron schedule and active flag, and sends
 * it through the Admin API. On success the returned task ID is stored in taskId before the action
 * finishes. On failure the error code's name is stored and errorEvent is sent.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
[Tooltip("Create a CloudScript task, which can run a CloudScript on a schedule.")]
public class PVUEActionsAdminCreateCloudScriptTask : FsmStateAction
{   
    /// <summary>
    /// Like log, isActive is a plain bool set in the editor; unlike the FsmString fields, it cannot
    /// be read from an FSM variable.
    /// </summary>
    [ActionSection("Request Properties")]
    [RequiredField]
    [Tooltip("Whether the schedule is active. Inactive schedule will not trigger task execution.")]
    public bool isActive;

    [RequiredField]
    [Tooltip("Name of the task. This is a unique identifier for tasks in the title.")]
    public FsmString name;

    [RequiredField]
    [Tooltip("Task details related to CloudScript. Argument to pass to the CloudScript function.")]
    public FsmObject Parameter_Argument;

    [RequiredField]
    [Tooltip("Task details related to CloudScript. Name of the CloudScript function to execute.")]
    public FsmString Parameter_FunctionName;

    [Tooltip("Description the task.")]
    public FsmString description;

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
        // Parameter_Argument.Value is a UnityEngine.Object and is passed as the argument without
        // any conversion.
        var parameter = new PlayFab.AdminModels.CloudScriptTaskParameter
        {
            Argument = Parameter_Argument.Value,
            FunctionName = Parameter_FunctionName.Value
        };

        var request = new PlayFab.AdminModels.CreateCloudScriptTaskRequest
        {
            IsActive = isActive,
            Name = name.Value,
            Parameter = parameter,
            Description = description.Value,
            Schedule = schedule.Value
        };
        PlayFab.PlayFabAdminAPI.CreateCloudScriptTask(request,
        result =>
        {
            // The ID is stored before Finish so later states can use it, for example as
            // Identifier_Id of the delete-task action.
            taskId.Value = result.TaskId;

            if(log)
            {
                Debug.Log("PVUELog - Creating Cloud Script Task was successful (Admin)!");
            }
            Finish();
        },
        errorCall =>
        {
            Debug.Log("PVUELog - There was an error Creating Cloud Script Task (Admin)! The error is: '" + errorCall.Error + "'!");
            error.Value = errorCall.Error.ToString();
            Fsm.Event(errorEvent);
            return;
        });
    }
}
}
