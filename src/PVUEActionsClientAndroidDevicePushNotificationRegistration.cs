/*
 * Registers this Android device's push token with PlayFab through the client API and hands the
 * outcome to the PlayMaker state machine. OnEnter packs the token, the confirmation flag and the
 * confirmation message into one request and starts the asynchronous call. Success optionally logs
 * and then finishes the action. Failure always logs, stores the error code name in error and sends
 * errorEvent without finishing.
 */
using HutongGames.PlayMaker.Actions;
using HutongGames.PlayMaker;
using PlayFab;
using UnityEngine;
using PlayFab.ClientModels;


namespace HutongGames.PlayMaker.Actions
{
  [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
  [Tooltip("Registers the Android device to receive push notifications.")]
  public class PVUEActionsClientAndroidDevicePushNotificationRegistration : FsmStateAction {
    [ActionSection("Request Properties")]
    [RequiredField]
    [Tooltip("Registration ID provided by the Google Cloud Messaging service when the title registered to receive push notifications.")]
    public FsmString deviceToken;

    [Tooltip("If true, send a test push message immediately after sucessful registration. Defaults to false.")]
    public bool sendConfirmation;

    [Tooltip("Message to display when confirming push notification.")]
    public FsmString confirmationMessage;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;

    [Tooltip("Turn on the provide the debug info.")]
    public bool log;

    [Tooltip("Fire this event when a Login error is received.")]
    public FsmEvent errorEvent;

    public override void OnEnter()  {
      AndroidDevicePushNotificationRegistrationRequest request = new AndroidDevicePushNotificationRegistrationRequest () {
        DeviceToken = deviceToken.Value,
        SendPushNotificationConfirmation = sendConfirmation,
        ConfirmationMessage = confirmationMessage.Value
      
      };
      PlayFabClientAPI.AndroidDevicePushNotificationRegistration (request, (PlayFab.ClientModels.AndroidDevicePushNotificationRegistrationResult result) => {
        // The result carries nothing that is read here, so success writes no variable back.
        if (log)  {
          Debug.Log ("PVUELog - Android Device Push Notification Registration was successful (Client)!");
        }
        Finish ();
      }, (PlayFabError errorCall) => {
        Debug.Log ("PVUELog - There was an error Android Device Push Notification Registration (Client)! The error is: '" + errorCall.Error + "'!");
        error.Value = errorCall.Error.ToString();
        Fsm.Event(errorEvent);
      });
    }
  }
}
