/*
 * Reads one CloudScript task instance by ID from the PlayFab Admin API and spreads it over FSM
 * variables. On success the argument, function name and summary are each copied out, and the
 * action finishes. The argument and summary are wrapped in new ScriptableObjects because an
 * FsmObject holds Unity objects. On failure the error code's name is stored and errorEvent is
 * sent.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
[Tooltip("Get detail information about a CloudScript task instance.")]
public class PVUEActionsAdminGetCloudScriptTaskInstance : FsmStateAction
{   
    [ActionSection("Request Properties")]
    [RequiredField]
    [Tooltip("ID of the requested task instance.")]
    public FsmString taskInstanceId;

    [ActionSection("Response Properties")]
    [RequiredField]
    [Tooltip("Task details related to segment and action. ID of the action to perform on each player in segment. (Read Only)")]
    public FsmObject Parameter_Argument;

    [RequiredField]
    [Tooltip("Task details related to segment and action. ID of the segment to perform actions on. (Read Only)")]
    public FsmString Parameter_FunctionName;

    /// <summary>
    /// UIHint.Variable limits this output to an FSM variable, which receives the wrapped summary.
    /// </summary>
    [UIHint(UIHint.Variable)]
    [Tooltip("Status summary of the CloudScript task instance. (Read Only)")]
    [ObjectType (typeof(PlayFab.AdminModels.CloudScriptTaskSummary))]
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
        // Only the instance ID is sent; everything else comes back in the result.
        var request = new PlayFab.AdminModels.GetTaskInstanceRequest
        {
            TaskInstanceId = taskInstanceId.Value
        };
        PlayFab.PlayFabAdminAPI.GetCloudScriptTaskInstance(request,
        result =>
        {
            // The parsed JSON argument is wrapped in a ScriptableObject so the FsmObject can hold
            // it; an argument that is not a JSON object is wrapped as null.
            var Argument = ScriptableObject.CreateInstance<WeltaLin.JsonObject>();
            Argument.jsonObject = result.Parameter.Argument as PlayFab.Json.JsonObject;
            Parameter_Argument.Value = Argument;
            // The function name is copied as a plain string, so it can feed Parameter_FunctionName
            // of the create-task action.
            Parameter_FunctionName.Value = result.Parameter.FunctionName;
            // A fresh wrapper is built on each successful call, so summary points to a new object
            // after every run.
            var Summary = ScriptableObject.CreateInstance<WeltaLin.AdminModels.CloudScriptTaskSummary>();
            Summary.cloudScriptTaskSummary = result.Summary;
            summary.Value = Summary;

            if(log)
            {
                Debug.Log("PVUELog - Getting Cloud Script Task Instance was successful (Admin)!");
            }
            Finish();
        },
        errorCall =>
        {
            Debug.Log("PVUELog - There was an error Getting Cloud Script Task Instance (Admin)! The error is: '" + errorCall.Error + "'!");
            error.Value = errorCall.Error.ToString();
            Fsm.Event(errorEvent);
            return;
        });
    }
}
}
