/*
 * Validates a client's PlayFab session ticket from a PlayMaker state by calling
 * PlayFabServerAPI.AuthenticateSessionTicket when the state is entered. On success, the returned
 * user info is placed in a ScriptableObject wrapper, stored in userInfo, and the action finishes.
 * On failure, the error is logged, its text is copied to error, and errorEvent is fired.
 */
using HutongGames.PlayMaker;
using PlayFab.ServerModels;
using WeltaLin.ClientModels;
using UserAccountInfo = WeltaLin.ServerModels.UserAccountInfo;
using PlayFab;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Validated a client's session ticket, and if successful, returns details for that user.")]
	public class PVUEActionsServerAuthenticateSessionTicket : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField][Tooltip("Session ticket as issued by a PlayFab client login API..")]
		public FsmString sessionTicket;

		[ActionSection("Response Properties")]
		[UIHint(UIHint.Variable), Tooltip("Flags for which pieces of info to return for the user."), ObjectType(typeof(WeltaLin.ServerModels.UserAccountInfo))]
		public FsmObject userInfo;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public PVUEActionsServerAuthenticateSessionTicket ()
		{
		}

		public override void OnEnter ()
		{
			// The wrapper is created before the call, so the success callback only fills it. A new
			// instance is made on every entry, so userInfo is given a fresh object each time
			// rather than having its old one changed.
			UserAccountInfo userInfoWrapper = ScriptableObject.CreateInstance<UserAccountInfo> ();

			AuthenticateSessionTicketRequest request = new AuthenticateSessionTicketRequest { SessionTicket = sessionTicket.Value };
			PlayFabServerAPI.AuthenticateSessionTicket (request, result =>
			{
				// The callback runs after the server replies, not during OnEnter, so userInfo is
				// still unset when OnEnter returns.
				userInfoWrapper.userAccountInfo = result.UserInfo;
				userInfo.Value = userInfoWrapper;

				if (log)
				{
					Debug.Log ("PVUELog - Authenticating Session Ticket was successful!");
				}
				Finish ();
				return;
			}, errorCall =>
			{
				Debug.Log ("PVUELog - There was an error Authenticating Session Ticket! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString ();
				// The failure path does not call Finish, so leaving the state depends on whatever
				// transition errorEvent triggers.
				Fsm.Event (errorEvent);
				return;
			});
		}
	}
}
