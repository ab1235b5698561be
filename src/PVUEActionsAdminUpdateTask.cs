/*
 * Overwrites the definition of an existing scheduled task through the PlayFab admin API. The
 * request carries the active flag, name, identifier, type-specific parameter object, description,
 * cron schedule and task type. OnEnter assembles the identifier and converts the stored enum to
 * ScheduledTaskType, then sends everything in one request. Success finishes the action; failure
 * stores the error text and fires errorEvent.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Update an existing task.")]
    public class PVUEActionsAdminUpdateTask : FsmStateAction
    {

        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Whether the schedule is active. Inactive schedule will not trigger task execution.")]
        public bool isActive; // bool IsActive
        [RequiredField]
        [Tooltip("Name of the task. This is a unique identifier for tasks in the title.")]
        public FsmString name; // string Name
        [Tooltip("Provide either the task ID or the task name to run a task.")]
        public FsmString Identifier_Id; // string Identifier.Id
        [Tooltip("Name of the task, given instead of its ID.")]
        public FsmString Identifier_Name; // string Identifier.Name
        [RequiredField]
        [Tooltip("Parameter object specific to the task type. See each task type's create API documentation for details.")]
        public FsmObject parameter; // object Parameter
        [Tooltip("Description the task.")]
        public FsmString description; // string Description
        [Tooltip("Cron expression for the run schedule of the task. The expression should be in UTC.")]
        public FsmString schedule; // string Schedule
        [ObjectType(typeof(ScheduledTaskType))]
        [Tooltip("Task type.")]
        public FsmEnum type;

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
            // ID and name are copied even when empty, so the request always carries an identifier
            // object.
            NameIdentifier nameIdentifierVar = new NameIdentifier { Id = Identifier_Id.Value, Name = Identifier_Name.Value };
            // The type enum is rebuilt from its name; the cast holds only when the enum set in the
            // field has the target type.
            ScheduledTaskType scheduledTaskVar = (ScheduledTaskType)System.Enum.Parse(type.Value.GetType(), type.Value.ToString());

            var request = new UpdateTaskRequest
            {
                // Request Properties
                IsActive = isActive,
                Name = name.Value,
                Identifier = nameIdentifierVar,
                Parameter = parameter.Value,
                Description = description.Value,
                Schedule = schedule.Value, // Cron task timing.
                Type = scheduledTaskVar
            };

            // The reply is not read. Success only logs if asked and finishes the action.
            PlayFabAdminAPI.UpdateTask(request,
            (result) =>
            {

                if (log == true)
                {
                    Debug.Log("PVUELog - Updating Task was successful (Admin)!");
                }
                Finish();
            },
            (errorCall) =>
            {
                // This line logs regardless of the log flag. Finish is not called here, and
                // errorEvent moves the state machine on.
                Debug.Log("PVUELog - There was an error Updating Task (Admin)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
