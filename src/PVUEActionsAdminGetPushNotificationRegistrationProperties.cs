/*
 * Unwraps one push notification registration held in an object variable and writes its platform,
 * as text, and its endpoint identifier into string variables. When log is set, a success line goes
 * to the Unity console before Finish ends the action.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Push Notification Registration properties.")]
	public class PVUEActionsAdminGetPushNotificationRegistrationProperties : FsmStateAction
	{
        [ActionSection("Request Properties")]
        [Tooltip("Array of Ad Campaign Attributions.")]
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(WeltaLin.AdminModels.PushNotificationRegistration))]
        public FsmObject pushNotificationRegistration;
        [Tooltip("The index of the value in the array.")]
        public FsmInt index;

        [ActionSection("Response Properties")]
        [Tooltip("Push notification platforma. (Read Only)")]
        public FsmString platform;
        [Tooltip("Notification configured endpoint. (Read Only)")]
        public FsmString notificationEndPointARN;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // The as cast gives null for an empty variable or another type, which throws
            // NullReferenceException on the next line.
            PushNotificationRegistration getPushNotification = pushNotificationRegistration.Value as PushNotificationRegistration;
            PlayFab.AdminModels.PushNotificationRegistration registration = getPushNotification.pushNotificationRegistration;
            // Platform is stored as its ToString text.
            platform.Value = registration.Platform.ToString();
            notificationEndPointARN.Value = registration.NotificationEndpointARN;
            // The message is written only after both copies succeed, because a throw above leaves
            // OnEnter before it is reached.
            if(log)
                Debug.Log("PVUELog - Getting Push Notification Registration Properties was successful! (Admin)");
            Finish();
        }
	}
}
