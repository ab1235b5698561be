/*
 * Sends a template-based email to one player's contact address through
 * PlayFabServerAPI.SendEmailFromTemplate when the PlayMaker state is entered. Both the template id
 * and the PlayFab id are required inputs. Success only logs (when log is on) and finishes, while
 * failure stores the error text and fires errorEvent.
 */
using HutongGames.PlayMaker;
using PlayFab.ServerModels;
using PlayFab;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Sends an email based on an email template to a player's contact email.")]
	public class PVUEActionsServerSendEmailFromTemplate : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField][Tooltip("The email template id of the email template to send.")]
		public FsmString emailTemplateId;
		[RequiredField][Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString playfabId; 

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public PVUEActionsServerSendEmailFromTemplate ()
		{
		}

		public override void OnEnter ()
		{
			// The request takes the current Values of emailTemplateId and playfabId. Empty strings
			// are not checked here, so such input reaches the server unchanged.
			SendEmailFromTemplateRequest request = new SendEmailFromTemplateRequest { 
				EmailTemplateId = emailTemplateId.Value,
				PlayFabId = playfabId.Value 
			};
			PlayFabServerAPI.SendEmailFromTemplate (request, result =>
			{
				if (log)
				{
					UnityEngine.Debug.Log ("PVUELog - Sending Email From Template was successful (Server)!");
				}
				Finish ();
				return;
			}, errorCall =>
			{
				UnityEngine.Debug.Log ("PVUELog - There was an error Sending Email From Template (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString ();
				// Finish is not called on failure; the errorEvent transition decides where the
				// state goes.
				Fsm.Event (errorEvent);
				return;
			});
		}
	}
}
