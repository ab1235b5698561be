/*
 * PlayMaker state action that, when its state is entered, sends the iOS advertising identifier and
 * Android id held in its FSM variables to PlayFab's AttributeInstall call. The call is
 * asynchronous. Success optionally logs and finishes the action. Failure stores the error text and
 * fires errorEvent without finishing.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Attributes an install for advertisment.")]
    public class PVUEActionsClientAttributeInstall : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [Tooltip("The IdentifierForAdvertisers for iOS Devices.")]
        public FsmString idfa;
        [Tooltip("The Android Id for this Android device.")]
        public FsmString androidID;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            var request = new AttributeInstallRequest()
            {
                Idfa = idfa.Value,
                Adid = androidID.Value
            };
            // OnEnter returns right after this call, and one of the two callbacks runs later, once
            // the PlayFab response arrives.
            PlayFabClientAPI.AttributeInstall(request, result => {


                if (log)
                {
                    Debug.Log("PVUELog - Attributing Install was successful (Client)!");
                }

                Finish();

            }, errorCall =>
            {

                Debug.Log("PVUELog - There was an error Attributing Install (Client)! The error is: '" + errorCall.Error + "'!");
                // Failure leaves the action unfinished, so the state moves on only through
                // errorEvent.
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);

            });

        }

    }
}
