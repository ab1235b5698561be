/*
 * Sends a push notification to one PlayFab player when the PlayMaker state is entered. The
 * PlayMaker-side inputs are first unwrapped into PlayFab SDK types: each wrapper in
 * advancedPlatformDelivery and targetPlatforms gives up the SDK value it holds, and the optional
 * package wrapper gives its SDK package or null. These values, together with recipient, message
 * and subject, form one SendPushNotificationRequest. Success finishes the action, and failure
 * stores the error text and fires errorEvent.
 */
using HutongGames.PlayMaker;
using PlayFab.ServerModels;
using PlayFab;
using ModelAdvancedPushPlatformMsg = WeltaLin.ServerModels.AdvancedPushPlatformMsg;
using System.Collections.Generic;
using ModelPushNotificationPackage = WeltaLin.ServerModels.PushNotificationPackage;
using ModelPushNotificationPlatform = WeltaLin.ServerModels.PushNotificationPlatform;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Sends an iOS/Android Push Notification to a specific user, if that user's device has been configured for Push Notifications in PlayFab. If a user has linked both Android and iOS devices, both will be notified.")]
	public class PVUEActionsServerSendPushNotification : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[UIHint(UIHint.Variable), ArrayEditor(typeof(ModelAdvancedPushPlatformMsg), "", 0, 0, 65536), Tooltip("Allows you to provide precisely formatted json to target devices. This is an advanced feature, allowing you to deliver to custom plugin logic, fields, or functionality not natively supported by PlayFab.")]
		public FsmArray advancedPlatformDelivery;
		[Tooltip("Text of message to send.")]
		public FsmString message;
		[UIHint(UIHint.Variable), ObjectType(typeof(ModelPushNotificationPackage)), Tooltip("Defines all possible push attributes like message, title, icon, etc. Some parameters are device specific - please see the PushNotificationPackage documentation for details.")]
		public FsmObject package;
		[RequiredField][Tooltip("PlayFabId of the recipient of the push notification.")]
		public FsmString recepient;
		[Tooltip("Subject of message to send (may not be displayed in all platforms.")]
		public FsmString subject;
		[UIHint(UIHint.Variable), ArrayEditor(typeof(ModelPushNotificationPlatform), "", 0, 0, 65536), Tooltip("Target Platforms that should receive the Message or Package. If omitted, we will send to all available platforms.")]
		public FsmArray targetPlatforms;
			
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public PVUEActionsServerSendPushNotification ()
		{
		}

		public override void OnEnter ()
		{
			// advancedPlatformDelivery.Values must be non-null. Entries are added in array order,
			// so an empty array sends an empty list rather than a null one.
			List<AdvancedPushPlatformMsg> platformDelivery = new List<AdvancedPushPlatformMsg> ();
			for (int i = 0; i < advancedPlatformDelivery.Values.Length; i++) 
			{
				// The as cast gives null for an entry that is not a ModelAdvancedPushPlatformMsg,
				// and reading advancedPushPlatformMsg from that null throws NullReferenceException
				// before anything is sent. Every entry must therefore be of this wrapper type.
				ModelAdvancedPushPlatformMsg advancedPlatform = advancedPlatformDelivery.Values [i] as ModelAdvancedPushPlatformMsg;
				platformDelivery.Add (advancedPlatform.advancedPushPlatformMsg);
			}
			// package may be left unset; when it holds a ModelPushNotificationPackage it is unwrapped
			// to the SDK package that goes into the request.
			ModelPushNotificationPackage tempPackage = package.Value as ModelPushNotificationPackage;
			PlayFab.ServerModels.PushNotificationPackage pushPackage = tempPackage != null ? tempPackage.pushNotificationPackage : null;
			// Target platforms are handled the same way: every entry must be a
			// ModelPushNotificationPlatform, and each SDK value is added in order. An empty
			// targetPlatforms array becomes an empty list, not null.
			List<PushNotificationPlatform> tempPlatforms = new List<PushNotificationPlatform> ();
			for (int i = 0; i < targetPlatforms.Values.Length; i++) 
			{
				ModelPushNotificationPlatform platform = targetPlatforms.Values [i] as ModelPushNotificationPlatform;
				tempPlatforms.Add (platform.pushNotificationPlatform);
			}

			// recepient is the only required field. message, subject and package may each be
			// unset, and their values, possibly null, go into the request unchanged.
			SendPushNotificationRequest request = new SendPushNotificationRequest { 
				AdvancedPlatformDelivery = platformDelivery,
				Recipient = recepient.Value,
				Message = message.Value,
				Package = pushPackage, 
				Subject = subject.Value,
				TargetPlatforms = tempPlatforms 
			};
			PlayFabServerAPI.SendPushNotification (request, result =>
			{
				if (log)
				{
					UnityEngine.Debug.Log ("PVUELog - Sending Push Notification was successful (Server)!");
				}
				Finish ();
				return;
			}, errorCall =>
			{
				UnityEngine.Debug.Log ("PVUELog - There was an error Sending Push Notification (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString ();
				// On failure no Finish is called and nothing from the request is kept. Only error
				// is written before errorEvent fires.
				Fsm.Event (errorEvent);
				return;
			});
		}
	}
}
