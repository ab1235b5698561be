/*
 * Asks PlayFab to send an account recovery email built from a given template when the PlayMaker
 * state is entered. The three request fields are read from the action's FsmString inputs at entry
 * and the server call is made once. The callbacks either finish the action or record the error and
 * fire errorEvent. Nothing is read back from a successful result.
 */
using HutongGames.PlayMaker;
using PlayFab.ServerModels;
using PlayFab;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Forces an email to be sent to the registered contact email address for the user's account based on an account recovery email template.")]
	public class PVUEActionsServerSendCustomAccountRecoveryEmail : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField][Tooltip("User email address attached to their account.")]
		public FsmString email;
		[RequiredField][Tooltip("The email template id of the account recovery email template to send.")]
		public FsmString emailTemplateId;
		[Tooltip("The user's username requesting an account recovery.")]
		public FsmString username;
			
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public PVUEActionsServerSendCustomAccountRecoveryEmail ()
		{
		}

		public override void OnEnter ()
		{
			// The values are copied as they stand at entry, so changing the variables while the
			// request is in flight does not alter it. username is optional, and its Value is
			// passed unchanged, even when it is null.
			SendCustomAccountRecoveryEmailRequest request = new SendCustomAccountRecoveryEmailRequest { 
				Email = email.Value,
				EmailTemplateId = emailTemplateId.Value,
				Username = username.Value 
			};
			PlayFabServerAPI.SendCustomAccountRecoveryEmail (request, result =>
			{
				if (log)
				{
					UnityEngine.Debug.Log ("PVUELog - Sending Custom Account Recovery Email was successful (Server)!");
				}
				Finish ();
				return;
			}, errorCall =>
			{
				UnityEngine.Debug.Log ("PVUELog - There was an error Sending Custom Account Recovery Email (Server)! The error is: '" + errorCall.Error + "'!");
				// error receives the text form of the returned error code. Finish is not called
				// here, so the state's next step depends on errorEvent.
				error.Value = errorCall.Error.ToString ();
				Fsm.Event (errorEvent);
				return;
			});
		}
	}
}
