/*
 * Fetches the definition of one scheduled task, chosen by ID or name, or of all tasks, through the
 * PlayFab admin API. The reply is stored in an FsmArray of ScriptableObject wrappers, one per
 * task. The identifier is built from the two string fields in OnEnter, and the array is filled
 * only in the success callback. Failures store the error text and fire errorEvent.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.AdminModels;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Get definition information on a specified task or all tasks within a title.")]
    public class PVUEActionsAdminGetTasks : FsmStateAction
    {

        [ActionSection("Request Properties")]
        [Tooltip("Provide either the task ID or the task name to get a specific task. If not specified, return all defined tasks.")]
        public FsmString Identifier_Id;

        [Tooltip("Name of the task, given instead of its ID.")]
        public FsmString Identifier_Name;

        [ActionSection("Response Properties")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.AdminModels.ScheduledTask))]
        [Tooltip("Array of segments for this title. (Read Only)")]
        public FsmArray tasks; // ScheduledTask Tasks

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {

            // Both fields are copied as they are, so empty fields still produce an identifier
            // object rather than a null one.
            NameIdentifier nameIdentifierVar = new NameIdentifier { Id = Identifier_Id.Value, Name = Identifier_Name.Value };

            var request = new GetTasksRequest
            {
                // Request ID
                Identifier = nameIdentifierVar

            };

            PlayFabAdminAPI.GetTasks(request,
            (result) =>
            {

                // One wrapper is created per returned task and keeps the raw task object. The
                // array length equals the reply count, so an empty reply stores an empty array.
                WeltaLin.AdminModels.ScheduledTask[] taskSchedule = new WeltaLin.AdminModels.ScheduledTask[result.Tasks.Count];

                for (int i = 0; i < result.Tasks.Count; i++)
                {

                    taskSchedule[i] = ScriptableObject.CreateInstance<WeltaLin.AdminModels.ScheduledTask>();
                    taskSchedule[i].scheduledTask = result.Tasks[i];
                }

                tasks.Values = taskSchedule;

                if (log == true)
                {
                    Debug.Log("PVUELog - Getting Tasks was successful (Admin)!");
                }
                Finish();
            },
            (errorCall) =>
            {
                // This line logs even when log is off. Finish is skipped on this path, and
                // errorEvent moves the state machine on.
                Debug.Log("PVUELog - There was an error Getting Tasks (Admin)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
