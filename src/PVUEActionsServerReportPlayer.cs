/*
 * Files a player report through the PlayFab server API from a PlayMaker state, naming both the
 * reporting and the reported player. OnEnter builds the request from two required IDs and an
 * optional comment, then starts the call asynchronously. On success, the server's count of reports
 * still allowed is stored in submissionsRemaining, optionally logged, and the action finishes. On
 * failure, the error code's name is stored and errorEvent is sent instead.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using UnityEngine;


namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// ReportPlayer requests that player to be reported for bad bahavior. The number of remaining reports you can file
    /// today is returned as a property in the result
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Submit a report for another player (due to bad bahavior, etc.), so that customer service representatives for the title can take action concerning potentially toxic players.")]
    public class PVUEActionsServerReportPlayer : FsmStateAction
    {
        [RequiredField]
        [ActionSection("Request Properties")]
        [Tooltip("PlayFabId of the reporting player.")]
        public FsmString reporterID;

        [RequiredField]
        [Tooltip("PlayFabId of the reported player.")]
        public FsmString reporteeID;

        [Tooltip("Optional additional comment by reporting player.")]
        public FsmString comment;

        [ActionSection("Response Properties")]
        [Tooltip("The number of remaining reports which may be filed today. (Read Only)")]
        public FsmInt submissionsRemaining;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // The comment is optional in the inspector and is copied as-is, alongside the two
            // player IDs.
            var request = new ReportPlayerServerRequest
            {
                ReporterId = reporterID.Value,
                ReporteeId = reporteeID.Value,
                Comment = comment.Value
            };

            PlayFabServerAPI.ReportPlayer(request, (result) =>
            {
                // This is written before the log line, which reads the count back from the FSM
                // variable rather than from the result.
                submissionsRemaining.Value = result.SubmissionsRemaining;

                if (log)
                {
                    Debug.Log("PVUELog - Reporting Player was succesful (Server)! There are only " + submissionsRemaining.Value + " submissions left to use for today!");
                }
                // Finish runs after the output is set, so follow-up states can read
                // submissionsRemaining.
                Finish();
            },
            (errorCall) =>
            {
                // Logged regardless of log. error is set before the event so the handling state
                // can read the code name, and the action is not finished here.
                Debug.Log("PVUELog - There was an error Reporting Player (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }, null);
        }
    }
}
