/*
 * Picks one push notification registration out of an array variable by position, writes its
 * platform as text and its endpoint identifier into string variables, and stores the selected
 * wrapper in an object variable. With log on, a success line goes to the Unity console, and then
 * Finish ends the action.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Push Notification Registration Info using the given index.")]
	public class PVUEActionsAdminGetPushNotificationRegistrationPropertiesFromIndex : FsmStateAction
	{
        /// <summary>
        /// The array must hold PushNotificationRegistration wrappers, and index selects one of
        /// them.
        /// </summary>
        [ActionSection("Request Properties")]
        [Tooltip("Array of Ad Campaign Attributions.")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.AdminModels.PushNotificationRegistration), "", 0, 0, 65536)]
        public FsmArray pushNotificationRegistrations;
        [Tooltip("The index of the value in the array.")]
        public FsmInt index;

        [ActionSection("Response Properties")]
        [Tooltip("Push notification platforma. (Read Only)")]
        public FsmString platform;
        [Tooltip("Notification configured endpoint. (Read Only)")]
        public FsmString notificationEndPointARN;
        [Tooltip("Store the current Push Notification Registration.")]
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(WeltaLin.AdminModels.PushNotificationRegistration))]
        public FsmObject storePushNotificationRegistration;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // With four elements, indices 0 to 3 work, while 4 or -1 throws
            // IndexOutOfRangeException. An element of another type becomes null and throws on the
            // next line.
            PushNotificationRegistration getPushNotification = pushNotificationRegistrations.Values[index.Value] as PushNotificationRegistration;
            PlayFab.AdminModels.PushNotificationRegistration pushNotificationRegistration = getPushNotification.pushNotificationRegistration;
            // Platform is stored as its ToString text.
            platform.Value = pushNotificationRegistration.Platform.ToString();
            notificationEndPointARN.Value = pushNotificationRegistration.NotificationEndpointARN;
            // The wrapper is stored only after both string copies, so a throw above leaves the
            // previous stored registration in place.
            storePushNotificationRegistration.Value = getPushNotification;
            // The log line appears only when every step before it has succeeded.
            if (log)
                Debug.Log("PVUELog - Getting Push Notification Registration Properties was successful! (Admin)");
            Finish();
        }
	}
}
