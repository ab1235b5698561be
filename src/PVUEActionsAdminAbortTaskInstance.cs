/*
 * Aborts a running task instance through the PlayFab Admin API as a PlayMaker state action.
 * OnEnter sends the request and returns at once, and the action completes only when a callback
 * runs. Success calls Finish, while failure stores the error text and sends errorEvent instead.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
[Tooltip("Abort an ongoing task instance..")]
public class PVUEActionsAdminAbortTaskInstance : FsmStateAction
{   
    [ActionSection("Request Properties")]
    [RequiredField]
    [Tooltip("ID of a task instance that is being aborted.")]
    public FsmString taskInstanceId;

    [ActionSection("Miscellaneous Properties")]
    [Tooltip("Gets the error string fired.")]
    public FsmString error;

    [Tooltip("Turn on the provide the debug info.")]
    public bool log;
    
    [Tooltip("Fire this event when a Login error is received.")]
    public FsmEvent errorEvent;

    public override void OnEnter()
    {
        var request = new PlayFab.AdminModels.AbortTaskInstanceRequest
        {
            TaskInstanceId = taskInstanceId.Value
        };
        PlayFab.PlayFabAdminAPI.AbortTaskInstance(request,
        result =>
        {
            if(log)
            {
                Debug.Log("PVUELog - Aborting Task Instance was successful (Admin)!");
            }
            Finish();
        },
        errorCall =>
        {
            Debug.Log("PVUELog - There was an error Aborting Task Instance (Admin)! The error is: '" + errorCall.Error + "'!");
            // errorCall.Error is the PlayFab error code, so this stores the enum's name, not a
            // descriptive message.
            error.Value = errorCall.Error.ToString();
            Fsm.Event(errorEvent);
            return;
        });
    }
}
}
