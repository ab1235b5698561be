/*
 * Starts a scheduled task immediately through the PlayFab admin API, selected by task ID or name,
 * and stores the ID of the task instance that was started. On success the action finishes. On
 * failure the error text is stored and errorEvent is fired instead.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.AdminModels;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Run a task immediately regardless of its schedule.")]
    public class PVUEActionsAdminRunTask : FsmStateAction
    {

        [ActionSection("Request Properties")]
        [Tooltip("Provide either the task ID or the task name to run a task.")]
        public FsmString Identifier_Id;

        [Tooltip("Name of the task, given instead of its ID.")]
        public FsmString Identifier_Name;

        [ActionSection("Response Properties")]
        [Tooltip("ID of the task instance that is started. This can be used in Get*TaskInstance (e.g. GetCloudScriptTaskInstance) API call to retrieve status for the task instance. (Read Only)")]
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

            // Both fields are passed through unchanged, so the caller fills at least one of them
            // to select the task.
            NameIdentifier nameIdentifierVar = new NameIdentifier { Id = Identifier_Id.Value, Name = Identifier_Name.Value };

            var request = new RunTaskRequest
            {
                // Request ID
                Identifier = nameIdentifierVar
            };

            PlayFabAdminAPI.RunTask(request,
            (result) =>
            {

                // Response Results
                taskInstanceId.Value = result.TaskInstanceId;

                if (log == true)
                {
                    Debug.Log("PVUELog - Running Task was successful (Admin)!");
                }
                // Finish runs only after taskInstanceId is written, so later states see the new
                // instance ID.
                Finish();
            },
            (errorCall) =>
            {
                // This line logs regardless of the log flag, and Finish is not called here.
                Debug.Log("PVUELog - There was an error Running Task (Admin)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
