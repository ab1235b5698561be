/*
 * Links the running device's identifier to the signed-in player's PlayFab account. OnEnter fills
 * the request from Unity's SystemInfo, so the action has no input variables, and returns while the
 * call is pending. On success, it optionally logs and finishes. On failure, it always logs, stores
 * the error code's name and sends errorEvent.
 */
using System;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

using PlayFab;
using PlayFab.ClientModels;

using UnityEngine;

using Random = UnityEngine.Random;
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Links the Android device identifier to the user's PlayFab account.")]
	public class PVUEActionsClientLinkAndroidDeviceID : FsmStateAction
	{
		#region Variables
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		#endregion

		#region On Stuff
		public override void OnEnter ()
		{
			// All three values are read from Unity's SystemInfo at the moment the state is
			// entered: the device's unique identifier, its OS string and its model name.
			LinkAndroidDeviceIDRequest request = new LinkAndroidDeviceIDRequest ()
			{
				AndroidDeviceId = SystemInfo.deviceUniqueIdentifier,
				OS = SystemInfo.operatingSystem,
				AndroidDevice = SystemInfo.deviceModel
			};
			PlayFabClientAPI.LinkAndroidDeviceID (request,
				(result) => { 

					if(log)
						Debug.Log("PVUELog - Linking Android Device ID was successful (Client)!");

					Finish();
					return;

				},
				(errorCall) => { 

					Debug.Log("PVUELog - There was an error Linking Android Device ID! The error is: '" +  errorCall.Error + "'!");
					error.Value =  errorCall.Error.ToString();

					Fsm.Event(errorEvent);

					return;
				}
			);

		}
		#endregion
		
		#region Methods
		
		#endregion
	}
}
