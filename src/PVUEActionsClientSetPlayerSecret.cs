/*
 * A PlayMaker state action that sends an encrypted request and a player secret to the PlayFab
 * client API's SetPlayerSecret call. Success writes no output variables and just finishes the
 * action. Failure stores the error text and sends errorEvent.
 */
using HutongGames.PlayMaker;
using PlayFab;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Sets the player's secret if it is not already set. Player secrets are used to sign API requests. To reset a player's secret use the Admin or Server API method SetPlayerSecret.")]
	public class PVUEActionsClientSetPlayerSecret : FsmStateAction
	{
		[ActionSection("Request Properties")]
		
		[Tooltip("Base64 encoded body that is encrypted with the Title's public RSA key (Enterprise Only).")]
		public FsmString encryptedRequest;
		
		[Tooltip("Player secret that is used to verify API request signatures (Enterprise Only).")]
		public FsmString playerSecret;

		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when the Account is new.")]
		public FsmEvent newAccount;

		[Tooltip("Fire this event when the Account is already existing.")]
		public FsmEvent existingAccount;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

		public override void OnEnter()
		{
			// Both strings are passed through unchanged, including empty values.
			var request = new PlayFab.ClientModels.SetPlayerSecretRequest
			{
				EncryptedRequest = encryptedRequest.Value,
				PlayerSecret = playerSecret.Value
			};

			PlayFabClientAPI.SetPlayerSecret(request, (result) => {

				if (log == true)
				{
					Debug.Log("PVUELog - Setting Player Secret was successful (Client)!");
				}

                // Finish is called only on success.
                Finish();
			},
            (errorCall) => {
				Debug.Log("PVUELog - There was an error Setting Player Secret (Client)! The error is: '" + errorCall.Error + "'!");
				// Stores the error text for the FSM before errorEvent hands control to the next
				// state.
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			});
		}
	}
}
