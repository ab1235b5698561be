/*
 * Builds one advanced push-platform message from a JSON string and a platform wrapper, and stores
 * the wrapped result in an FSM object variable. OnEnter creates the wrapper and a fresh PlayFab
 * model inside it, copies both inputs across and then finishes straight away.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using WeltaLin.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Sets the Advanced Push Platform Message properties and stores it.")]
    public class PVUEActionsServerSetAdvanedPushPlatformMsgProperties : FsmStateAction
    {
        //Request Properties
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("This must be a JSON formatted object. For use with developer-created custom Push Notification plugins.")]
        public FsmString json; 
        /// <summary>
        /// This must hold a PushNotificationPlatform wrapper; only its pushNotificationPlatform
        /// value is copied into the message.
        /// </summary>
        [RequiredField]
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(PushNotificationPlatform))]
        [Tooltip("The platform that should receive the Json.")]
        public FsmObject platform;

        //Response Properties
        [ActionSection("Response Properties")]
        [Tooltip("Result of the Advanced Push Platform Message.")]
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(AdvancedPushPlatformMsg))]
        public FsmObject advancedPlatform;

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
            // ScriptableObject.CreateInstance is used because Unity ScriptableObjects are created
            // this way rather than with new.
            AdvancedPushPlatformMsg advancedPlatformMsg = ScriptableObject.CreateInstance<AdvancedPushPlatformMsg>();
            advancedPlatformMsg.advancedPushPlatformMsg = new global::PlayFab.ServerModels.AdvancedPushPlatformMsg();
            // The as cast gives null when the variable holds some other object type, and the
            // Platform assignment below would then throw.
            PushNotificationPlatform platformMsg = platform.Value as PushNotificationPlatform;

            // The JSON text is copied as it is and is not parsed or checked here.
            advancedPlatformMsg.advancedPushPlatformMsg.Json = json.Value;
            advancedPlatformMsg.advancedPushPlatformMsg.Platform = platformMsg.pushNotificationPlatform;

            advancedPlatform.Value = advancedPlatformMsg;
            Finish();
        }
    }
}
