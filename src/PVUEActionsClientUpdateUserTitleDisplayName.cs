/*
 * PlayMaker state action that asks PlayFab to change the player's title display name to the value
 * in the DisplayName variable. The asynchronous success callback copies the name PlayFab returns
 * into theDisplayName and finishes. The failure callback stores the error text and fires
 * errorEvent. DisplayName is the request input and theDisplayName is the response output, and they
 * are two separate FSM variables.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Updates the title specific display name for the user.")]
    public class PVUEActionsClientUpdateUserTitleDisplayName : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField, Tooltip("PlayFab username for the account.")]
        public FsmString DisplayName;

        [ActionSection("Response Properties")]
        [Tooltip("Current title display name for the user (this will be the original display name if the rename attempt failed). (Read Only)")]
        public FsmString theDisplayName;


        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            var request = new UpdateUserTitleDisplayNameRequest()
            {
                DisplayName = DisplayName.Value
            };
            PlayFabClientAPI.UpdateUserTitleDisplayName(request, result => {

                // The name stored is the one in the response, not the one that was requested.
                theDisplayName.Value = result.DisplayName;                

                if (log)
                {
                    Debug.Log("PVUELog - Updating User Title Display Name was successful (Client)!");
                }

                Finish();

            }, errorCall =>
            {

                Debug.Log("PVUELog - There was an error Updating User Title Display Name (Client)! The error is: '" + errorCall.Error + "'!");
                // theDisplayName is left unchanged on failure.
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);

            });

        }

    }
}
