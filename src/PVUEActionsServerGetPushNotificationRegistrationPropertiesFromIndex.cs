/*
 * Takes the push notification registration at a given position in a PlayMaker array and copies its
 * platform and endpoint into string variables. It also stores the chosen wrapper in an object
 * variable and, when log is set, reports success to the Unity console. Everything runs in OnEnter,
 * which finishes in the same frame.
 */
using System;
using HutongGames.PlayMaker;
using WeltaLin.ServerModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// PlayFab Actions.
	/// </summary>
	[ActionCategory ("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip ("Retrieves the Push Notification Registration Info using the given index.")]
	public class PVUEActionsServerGetPushNotificationRegistrationPropertiesFromIndex : FsmStateAction
	{
		#region Request Properties
		[ActionSection ("Request Properties")]
		
		//Required.
		[UIHint (UIHint.Variable)]
		[Tooltip ("Array of Ad Campaign Attributions.")]
		[ArrayEditor (typeof(PushNotificationRegistration), "", 0, 0, 65536)]
		public FsmArray pushNotificationRegistrations;
		
		[Tooltip ("The index of the value in the array.")]
		public FsmInt index;
		#endregion
		
		#region Response Properties
		[ActionSection ("Response Properties")]
		
		[Tooltip ("Push notification platforma. (Read Only)")]
		public FsmString platform;
		
		[Tooltip ("Notification configured endpoint. (Read Only)")]
		public FsmString notificationEndPointARN;

		[UIHint (UIHint.Variable)]
		[Tooltip ("Store the current Push Notification Registration.")]
		[ObjectType (typeof(PushNotificationRegistration))]
		public FsmObject storePushNotificationRegistration;
		#endregion
		
		#region Miscellaneous Properties
		[ActionSection ("Miscellaneous Properties")]
		
		[Tooltip ("Gets the error string fired.")]
		public FsmString error;
		
		[Tooltip ("Turn on the provide the debug info.")]
		public bool log;
		
		[Tooltip ("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		#endregion
		
		public override void OnEnter ()
		{
			// index must lie from 0 to the array length minus one, or the lookup throws
			// IndexOutOfRangeException; with four registrations, 0 to 3 are valid. The element has
			// to be the imported wrapper type, since as yields null otherwise.
			PushNotificationRegistration pnrClass = ((object[])pushNotificationRegistrations.Values)[index.Value] as PushNotificationRegistration;
			
			var p = (PlayFab.ServerModels.PushNotificationRegistration)pnrClass.pushNotificationRegistration;
			
			//Response
			platform.Value = p.Platform.ToString();
			notificationEndPointARN.Value = p.NotificationEndpointARN;
			
			// The wrapper rather than the PlayFab model is kept here. This matches the ObjectType
			// on storePushNotificationRegistration, so the non-indexed registration action can
			// read it.
			storePushNotificationRegistration.Value = (PushNotificationRegistration)pnrClass;
			
			if (log == true) 
			{
				Debug.Log ("PVUELog - Getting Push Notification Registration Properties was successful!");
			}
			
			Finish ();
		}
	}
}
