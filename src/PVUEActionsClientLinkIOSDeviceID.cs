/*
 * Links the current device to the player's PlayFab account, taking the identifier, OS string and
 * model straight from Unity's SystemInfo rather than from any action input. Success finishes the
 * action; failure records the error code name and fires errorEvent.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;


namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Links the vendor-specific iOS device identifier to the user's PlayFab account.")]
	public class PVUEActionsClientLinkIOSDeviceID : FsmStateAction
	{
		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;


		public override void OnEnter()
		{
			// No inspector fields feed the request, so the same values are sent each time on a
			// given device.
			var request = new LinkIOSDeviceIDRequest()
			{
				DeviceId = SystemInfo.deviceUniqueIdentifier,
				OS = SystemInfo.operatingSystem,
				DeviceModel = SystemInfo.deviceModel
			};

			PlayFabClientAPI.LinkIOSDeviceID(request, (LinkIOSDeviceIDResult result) =>
			{
				if (log)
				{
					Debug.Log("PVUELog - Linking iOS Device ID was successful (Client)!");
				}

				Finish();

			}, (PlayFabError errorCall) =>
			{
				Debug.Log("PVUELog - There was an error Linking iOS Device ID (Client)! The error is: '" + errorCall.Error + "'!");

				error.Value = errorCall.Error.ToString();
				
				Fsm.Event(errorEvent);
			});
		}
	}
}
