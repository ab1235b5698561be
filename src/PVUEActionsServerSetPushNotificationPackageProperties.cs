using UnityEngine;
using HutongGames.PlayMaker;
using WeltaLin.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Copies the six designer fields into one push notification package.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Sets the Push Notification Package Info properties and stores it.")]
    public class PVUEActionsServerSetPushNotificationPackageProperties : FsmStateAction
    {
        //Request Properties
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Numerical badge to display on App icon (iOS only).")]
        public FsmInt badge; // Numerical badge to display on App icon (iOS only).
        [RequiredField]
        [Tooltip("This must be a JSON formatted object. For use with developer-created custom Push Notification plugins.")]
        public FsmString customData; // This must be a JSON formatted object. For use with developer-created custom Push Notification plugins. 
        [RequiredField]
        [Tooltip("Icon file to display with the message (Not supported for iOS).")]
        public FsmString icon; //Icon file to display with the message (Not supported for iOS).
        [RequiredField]
        [Tooltip("Content of the message (all platforms).")]
        public FsmString message; //Content of the message (all platforms).
        [RequiredField]
        [Tooltip("Sound file to play with the message (all platforms).")]
        public FsmString sound; //Sound file to play with the message (all platforms).
        [RequiredField]
        [Tooltip("Title/Subject of the message. Not supported for iOS.")]
        public FsmString title; //Title/Subject of the message. Not supported for iOS.

        //Response Properties
        [ActionSection("Response Properties")]
        [Tooltip("Result of the push notication package.")]
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(PushNotificationPackage))]
        public FsmObject pushNotificationPackage;

        // Misc Properties
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            PushNotificationPackage packageInfo = ScriptableObject.CreateInstance<PushNotificationPackage>();
            packageInfo.pushNotificationPackage = new global::PlayFab.ServerModels.PushNotificationPackage();

            // Badge is passed through as an int, with no range check.
            packageInfo.pushNotificationPackage.Badge = badge.Value;
            // CustomData is passed on as given and not checked for valid JSON.
            packageInfo.pushNotificationPackage.CustomData = customData.Value;
            packageInfo.pushNotificationPackage.Icon = icon.Value;
            packageInfo.pushNotificationPackage.Message = message.Value;
            packageInfo.pushNotificationPackage.Sound = sound.Value;
            packageInfo.pushNotificationPackage.Title = title.Value;

            pushNotificationPackage.Value = packageInfo;
            Finish();
        }
    }
}
