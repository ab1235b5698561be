/*
 * Queries scheduled-task instances through the PlayFab admin API, filtered by a start-time range,
 * a status and a task ID or name, and returns the matching summaries as an array of
 * ScriptableObject wrappers. The two time bounds are entered in the inspector as separate day,
 * month, year, hour, minute, second and AM/PM fields of the nested DateTimePick type. OnEnter
 * turns each bound into a DateTime by building text and parsing it. Reset gives both bounds the
 * same default and restores the status and identifier fields. The reply is copied only in the
 * success callback, and failures store the error text and fire errorEvent.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.AdminModels;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Query for task instances by task, status, or time range. WARNING! Do not turn on Preview in the Action Browser when using! Unity will throw null reference errors. This is a bug with Playmaker. Hope to fix in future!")]
    public class PVUEActionsAdminGetTaskInstances : FsmStateAction
    {

        [ActionSection("Request Properties")]
        [Tooltip("Optional range-from filter for task instances' StartedAt timestamp.")]
        public DateTimePick startedAtRangeFrom;

        [Tooltip("Optional range-to filter for task instances' StartedAt timestamp.")]
        public DateTimePick startedAtRangeTo;

        [Tooltip("Optional filter for task instances that are of a specific status.")]
        [ObjectType(typeof(TaskInstanceStatus))]
        public FsmEnum statusFilter;

        [Tooltip("ID of the task whose instances are being queried. If not specified, return all task instances that satisfy conditions set by other filters.")]
        public FsmString TaskIdentifier_Id;

        [Tooltip("Name of the task whose instances are being queried. If not specified, return all task instances that satisfy conditions set by other filters.")]
        public FsmString TaskIdentifier_Name;

        [ActionSection("Response Properties")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.AdminModels.TaskInstanceBasicSummary))]
        [Tooltip("Basic status summaries of the queried task instances. Empty If no task instances meets the filter criteria. To get detailed status summary, use Get*TaskInstance API according to task type (e.g. GetActionsOnPlayersInSegmentTaskInstance). (Read Only)")]
        public FsmArray summaries; // TaskInstanceBasicSummary Summaries

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void Reset()
        {

            // Request Properties
            if (startedAtRangeFrom != null)
            {
                startedAtRangeFrom.month = 1;
                startedAtRangeFrom.day = 1;
                startedAtRangeFrom.year = 2017;
                startedAtRangeFrom.hour = 1;
                startedAtRangeFrom.minute = 0;
                startedAtRangeFrom.second = 0;
                startedAtRangeFrom.timeOfDay = DateTimePick.TimeOfDay.AM;
            }
            if (startedAtRangeTo != null)
            {
                startedAtRangeTo.month = 1;
                startedAtRangeTo.day = 1;
                startedAtRangeTo.year = 2017;
                startedAtRangeTo.hour = 1;
                startedAtRangeTo.minute = 0;
                startedAtRangeTo.second = 0;
                startedAtRangeTo.timeOfDay = DateTimePick.TimeOfDay.AM;
            }
            // Reset assumes the FsmEnum and FsmString fields already exist.
            statusFilter.Value = TaskInstanceStatus.Succeeded;
            // Null identifiers pass straight into the NameIdentifier that OnEnter builds.
            TaskIdentifier_Id.Value = null;
            TaskIdentifier_Name.Value = null;
        }

        public override void OnEnter()
        {
            // Convert DateTimePick variable into string.
            string startedAtRangeFromString = (startedAtRangeFrom.year + "-" + startedAtRangeFrom.month + "-" + startedAtRangeFrom.day
                + " " + startedAtRangeFrom.hour + ":" + startedAtRangeFrom.minute + ":" + startedAtRangeFrom.second + " " + startedAtRangeFrom.timeOfDay.ToString());

            // The text has the form year-month-day hour:minute:second followed by AM or PM, with
            // no zero padding. For example, hour 9, minute 5, second 0 and PM become 9:5:0 PM,
            // which parses to 21:05:00. Convert.ToDateTime uses the current culture, and
            // impossible parts such as day 31 of month 2 or minute 60 make it throw before any
            // request is sent.
            System.DateTime startedAtRangeFromDateTime = System.Convert.ToDateTime(startedAtRangeFromString);

            // Convert DateTimePick variable into string.
            string startedAtRangeToString = (startedAtRangeTo.year + "-" + startedAtRangeTo.month + "-" + startedAtRangeTo.day
                + " " + startedAtRangeTo.hour + ":" + startedAtRangeTo.minute + ":" + startedAtRangeTo.second + " " + startedAtRangeTo.timeOfDay.ToString());

            // The upper bound is built and parsed the same way, and is not compared with the lower
            // bound here.
            System.DateTime startedAtRangeToDateTime = System.Convert.ToDateTime(startedAtRangeToString);

            // ID and name are copied even when empty, so the request always carries an identifier
            // object.
            NameIdentifier nameIdentifierVar = new NameIdentifier { Id = TaskIdentifier_Id.Value, Name = TaskIdentifier_Name.Value };

            // Both bounds and the status are plain values rather than nullable ones in this
            // request, so every query sent from here is filtered by all three.
            var request = new GetTaskInstancesRequest
            {
                // Request Properties
                StartedAtRangeFrom = startedAtRangeFromDateTime,
                StartedAtRangeTo = startedAtRangeToDateTime,
                StatusFilter = (TaskInstanceStatus)statusFilter.Value,
                TaskIdentifier = nameIdentifierVar
            };

            PlayFabAdminAPI.GetTaskInstances(request,
            (result) =>
            {

                // Each raw summary is wrapped in a new ScriptableObject so the FsmArray, whose
                // element type is that wrapper, can hold it. New instances are created on every
                // successful call, and the previous array is replaced.
                WeltaLin.AdminModels.TaskInstanceBasicSummary[] taskSchedule = new WeltaLin.AdminModels.TaskInstanceBasicSummary[result.Summaries.Count];

                for (int i = 0; i < result.Summaries.Count; i++)
                {

                    taskSchedule[i] = ScriptableObject.CreateInstance<WeltaLin.AdminModels.TaskInstanceBasicSummary>();
                    taskSchedule[i].taskInstanceBasicSummary = result.Summaries[i];
                }

                summaries.Values = taskSchedule;

                if (log == true)
                {
                    Debug.Log("PVUELog - Getting Task Instances was successful (Admin)!");
                }
                Finish();
            },
            (errorCall) =>
            {
                Debug.Log("PVUELog - There was an error Getting Task Instances (Admin)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
        /// <summary>
        /// Serializable so that Unity stores the picker fields with the action. Hour is read as a
        /// 12-hour value together with timeOfDay, because OnEnter appends AM or PM to it.
        /// </summary>
        [System.Serializable]
        public class DateTimePick
        {
            /// <summary>
            /// The enum's name, AM or PM, is appended as-is to the text that OnEnter parses.
            /// </summary>
            public enum TimeOfDay
            {
                AM,
                PM,
            }
            public int day;
            public int month;
            public int year;
            public int hour;
            public int minute;
            public int second;
            public TimeOfDay timeOfDay;
        }
    }
}
