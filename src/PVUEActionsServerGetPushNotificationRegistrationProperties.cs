/*
 * Splits one stored push notification registration into its platform and endpoint strings for use
 * by later PlayMaker actions. OnEnter unwraps the FsmObject into the imported wrapper and casts
 * the inner value to the PlayFab server model. It then writes both outputs, logs success to the
 * Unity console if asked, and finishes.
 */
using System;
using HutongGames.PlayMaker;
using WeltaLin.ServerModels;
using UnityEngine;
using Object = System.Object;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// PlayFab Actions.
	/// </summary>
	[ActionCategory ("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip ("Retrieves the Push Notification Registration properties.")]
	public class PVUEActionsServerGetPushNotificationRegistrationProperties : FsmStateAction
	{
		#region Request Properties
		[ActionSection ("Request Properties")]
		
		//Required.
		[UIHint (UIHint.Variable)]
		[Tooltip ("Array of Ad Campaign Attributions.")]
		[ObjectType (typeof(PushNotificationRegistration))]
		public FsmObject pushNotificationRegistration;
		#endregion
		
		#region Response Properties
		[ActionSection ("Response Properties")]
		
		[Tooltip ("Push notification platforma. (Read Only)")]
		public FsmString platform;
		
		[Tooltip ("Notification configured endpoint. (Read Only)")]
		public FsmString notificationEndPointARN;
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
			PushNotificationRegistration pnrClass = (pushNotificationRegistration.Value as PushNotificationRegistration);
			
			// The explicit cast requires the wrapper's inner value to be the PlayFab server
			// registration; any other non-null object throws InvalidCastException.
			var p = (PlayFab.ServerModels.PushNotificationRegistration)pnrClass.pushNotificationRegistration;
			
			//Response
			platform.Value = p.Platform.ToString();
			notificationEndPointARN.Value = p.NotificationEndpointARN;
			
			// The message is written only when log is ticked in the inspector, and only after both
			// outputs have been set.
			if (log == true) 
			{
				Debug.Log ("PVUELog - Getting Push Notification Registration Properties was successful! (Server)");
			}
				
			Finish ();
		}
	}
}
