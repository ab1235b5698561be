/*
 * Files a report against another player by PlayFab ID with an optional comment, then copies the
 * number of reports still allowed into submissionsRemaining. The request is sent from OnEnter. The
 * success callback writes the count before logging and finishing, and the error callback stores
 * the error code name in error and fires errorEvent.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;


namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Submit a report for another player (due to bad bahavior, etc.), so that customer service representatives for the title can take action concerning potentially toxic players.")]
	public class PVUEActionsClientReportPlayer : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[RequiredField]
		[Tooltip("Unique PlayFab identifier of the reported player.")]
		public FsmString reportID;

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
			var request = new ReportPlayerClientRequest()
			{
				ReporteeId = reportID.Value,
				Comment = comment.Value
			};

			PlayFabClientAPI.ReportPlayer(request, (ReportPlayerClientResult result) =>
			{
				// Set before Finish so states that follow already see the new count.
				submissionsRemaining.Value = result.SubmissionsRemaining;

				if (log)
				{
					Debug.Log("PVUELog - Reporting Player was succesful! There are only " + submissionsRemaining.Value + " submissions left to use (Client)!");
				}

				Finish();

			}, (PlayFabError errorCall) =>
			{
				Debug.Log("PVUELog - There was an error Reporting Player (Client)! The error is: '" + errorCall.Error + "'!");

				error.Value = errorCall.Error.ToString();

				Fsm.Event(errorEvent);
			});
		}
	}
}
