/*
 * PlayMaker state action that unlinks an iOS device id from the player's PlayFab account, using
 * the id Unity reports for the device it runs on. Success optionally logs and finishes the action.
 * Failure stores the error text and fires errorEvent without finishing.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Unlinks the related iOS device identifier from the user's PlayFab account.")]
    public class PVUEActionsClientUnlinkIOSDevice : FsmStateAction
    {
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // The id comes from SystemInfo.deviceUniqueIdentifier rather than from an FSM
            // variable, so this action can only remove the link for the device it is running on.
            var request = new UnlinkIOSDeviceIDRequest()
            {
                DeviceId = SystemInfo.deviceUniqueIdentifier
            };
            PlayFabClientAPI.UnlinkIOSDeviceID(request, result => {

                if (log)
                {
                    Debug.Log("PVUELog - Unlinking iOS Device was successful (Client)!");
                }

                Finish();

            }, errorCall =>
            {

                Debug.Log("PVUELog - There was an error Unlinking iOS Device (Client)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);

            });

        }

    }
}
