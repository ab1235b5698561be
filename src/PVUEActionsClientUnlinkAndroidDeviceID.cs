/*
 * Unlinks an Android device identifier from the signed-in PlayFab player, sending whatever
 * androidDeviceID holds when the state is entered. Success finishes the action; failure writes the
 * error code name to error and fires errorEvent.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;


namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Unlinks the related Android device identifier from the user's PlayFab account.")]
	public class PVUEActionsClientUnlinkAndroidDeviceID : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[Tooltip("Android device identifier for the user's device. If not specified, the most recently signed in Android Device ID will be used.")]
		public FsmString androidDeviceID;

		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;


		public override void OnEnter()
		{
			// Nothing here fills in the device's own identifier, unlike the iOS link action, which
			// reads SystemInfo.
			var request = new UnlinkAndroidDeviceIDRequest()
			{
				AndroidDeviceId = androidDeviceID.Value
			};

			PlayFabClientAPI.UnlinkAndroidDeviceID(request, (UnlinkAndroidDeviceIDResult result) =>
			{
				if (log)
				{
					Debug.Log("PVUELog - Unlinking Android Device ID was successful (Client)!");
				}

				Finish();

			}, (PlayFabError errorCall) =>
			{
				// Errors are logged even when log is off.
				Debug.Log("PVUELog - There was an error Unlinking Android Device ID (Client)! The error is: '" + errorCall.Error + "'!");

				error.Value = errorCall.Error.ToString();
				
				Fsm.Event(errorEvent);
			});
		}
	}
}
