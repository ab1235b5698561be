/*
 * Deletes a PlayFab task through the Admin API, identifying it by ID, by name, or both. OnEnter
 * copies both strings into one NameIdentifier and sends the delete request. Success finishes the
 * action; failure stores the error code's name and sends errorEvent.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
[Tooltip("Delete a task.")]
public class PVUEActionsAdminDeleteTask : FsmStateAction
{   
    [ActionSection("Request Properties")]
    [Tooltip("Provide either the task ID or the task name to run a task.")]
    public FsmString Identifier_Id;

    [Tooltip("Name of the task, given instead of its ID.")]
    public FsmString Identifier_Name;

    [ActionSection("Miscellaneous Properties")]
    [Tooltip("Gets the error string fired.")]
    public FsmString error;

    [Tooltip("Turn on the provide the debug info.")]
    public bool log;
    
    [Tooltip("Fire this event when a Login error is received.")]
    public FsmEvent errorEvent;

    public override void OnEnter()
    {
        // Neither field is marked required; both values are copied as they stand, and the server
        // is left to find the task from them.
        var Identifier = new PlayFab.AdminModels.NameIdentifier { Id = Identifier_Id.Value, Name = Identifier_Name.Value };
        var request = new PlayFab.AdminModels.DeleteTaskRequest
        {
            Identifier = Identifier
        };
        PlayFab.PlayFabAdminAPI.DeleteTask(request,
        result =>
        {
            if(log)
            {
                Debug.Log("PVUELog - Deleting Task was successful (Admin)!");
            }
            Finish();
        },
        errorCall =>
        {
            Debug.Log("PVUELog - There was an error Deleting Task (Admin)! The error is: '" + errorCall.Error + "'!");
            error.Value = errorCall.Error.ToString();
            Fsm.Event(errorEvent);
            return;
        });
    }
}
}
