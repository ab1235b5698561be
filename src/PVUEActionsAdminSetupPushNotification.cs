/*
 * Registers push-notification credentials for one platform with PlayFab through the Admin API when
 * the PlayMaker state is entered. OnEnter converts the inspector's enum variable to the SDK
 * platform type, copies the name, key, credential and overwrite flag into a
 * SetupPushNotificationRequest, and sends it. The success callback ends the action with Finish,
 * and the failure callback stores the error text in error and fires errorEvent.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using System;
using PlayFab;
using PlayFab.AdminModels;
using PlayFab.ClientModels;
using WeltaLin.AdminModels;
using WeltaLin.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
	[Tooltip("Sets the Amazon Resource Name (ARN) for iOS and Android push notifications. Documentation on the exact restrictions can be found at: docs.aws.amazon.com/sns/latest/api/API_CreatePlatformApplication.html. Currently, Amazon device Messaging is not supported.")]
	public class PVUEActionsAdminSetupPushNotification : FsmStateAction
	{
		// Adding PlayFab Admin API "SetupPushNotification" Direct call for Playmaker.
		//
		// Testing Library Used: PlayFab Unity SDK 0.12.181110
		//
				
		#region sdk
		[ActionSection("Request Properties")]
		[Tooltip("Name of the application sending the message (application names must be made up of only uppercase and lowercase ASCII letters, numbers, underscores, hyphens, and periods, and must be between 1 and 256 characters long).")]
		[RequiredField]
		public FsmString name;
		
		/// <summary>
		/// The ObjectType attribute limits this variable to PushSetupPlatform values, which the
		/// cast in OnEnter depends on.
		/// </summary>
		[Tooltip("Supported notification platforms are Apple Push Notification Service (APNS and APNS_SANDBOX) for iOS and Google Cloud Messaging (GCM) for Android.")]
		[ObjectType(typeof(PlayFab.AdminModels.PushSetupPlatform))]
		[RequiredField]
		public FsmEnum platform;
		
		/// <summary>
		/// Not marked required, unlike credential; OnEnter passes whatever it holds into the
		/// request without checking.
		/// </summary>
		[Tooltip("For APNS, this is the PlatformPrincipal (SSL Certificate).")]
		public FsmString key;
		
		[Tooltip("Credential is the Private Key for APNS/APNS_SANDBOX, and the API Key for GCM.")]
		[RequiredField]
		public FsmString credential;
		
		[Tooltip("Replace any existing ARN with the newly generated one. If this is set to false, an error will be returned if notifications have already setup for this platform.")]
		[RequiredField]
		public FsmBool overwriteOldARN;
		
		#endregion
		
		#region miscellaneous
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		#endregion
			
		public PVUEActionsAdminSetupPushNotification()
		{
		}
				
		/// <summary>
		/// The boxed enum is turned into its name and parsed back using its own runtime type, then
		/// cast. This yields a typed PushSetupPlatform only when that runtime type is
		/// PushSetupPlatform; otherwise the cast throws before any request is sent.
		/// </summary>
		public override void OnEnter()
		{	
			//automatic type conversion
			PushSetupPlatform plt = (PushSetupPlatform)Enum.Parse(platform.Value.GetType(), platform.Value.ToString());
			
			var request = new PlayFab.AdminModels.SetupPushNotificationRequest
			{
				Name = name.Value,
				
				Platform = plt,
				
				Key = key.Value, //optional
				
				Credential = credential.Value,
				
				OverwriteOldARN = overwriteOldARN.Value,
			};

			//Calling PlayFab API
			PlayFabAdminAPI.SetupPushNotification(
				request,
				result => 
				{
					if(log) { UnityEngine.Debug.Log("PVUELog - Setting Push Notification was successful!"); }
					Finish();
				},

				errorCall => 
				{   //error string debug
					// This message is written whether or not log is set.
					UnityEngine.Debug.Log("PVUELog - There was an error Setting Push Notification! The error is: '" + errorCall.Error +"'!");
					error.Value = errorCall.Error.ToString();
					//pass error string to FsmEvent end
					Fsm.Event(errorEvent);
				}
			);
		} //OnEnter end
	} //FsmStateAction end
} //Namespace end
