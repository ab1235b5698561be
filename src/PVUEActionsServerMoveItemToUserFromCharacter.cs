/*
 * Moves one item instance from a character's inventory back into the owning player's inventory
 * through the PlayFab server API, as a PlayMaker action. OnEnter fills the request from three FSM
 * strings and starts the call asynchronously. Success optionally logs and finishes the action.
 * Failure logs, stores the error code's name in error and sends errorEvent.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// MoveItemToUserFromCharacter moves an item from a character's inventory into their user's inventory.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Moves an item from a character's inventory into the owning user's inventory.")]
    public class PVUEActionsServerMoveItemToUserFromCharacter : FsmStateAction
    {
        [RequiredField]
        [ActionSection("Request Properties")]
        [Tooltip("PlayFab unique identifier of the user whose item is being modified.")]
        public FsmString playfabID;

        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
        public FsmString characterID;

        [RequiredField]
        [Tooltip("Unique instance identifier of the item to be modified.")]
        public FsmString itemInstanceID;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // The request fields are taken from the same inputs as the opposite move, character to
            // user instead of user to character.
            var request = new MoveItemToUserFromCharacterRequest
            {
                PlayFabId = playfabID.Value,
                CharacterId = characterID.Value,
                ItemInstanceId = itemInstanceID.Value
            };

            // The result is not inspected; only the fact of success matters to the FSM.
            PlayFabServerAPI.MoveItemToUserFromCharacter(request, (result) =>
            {
                if (log)
                {
                    Debug.Log("PVUELog - Moving Item To User From Character was successful!");
                }
                Finish();
            },
            (errorCall) =>
            {
                // Always logged. error is written before errorEvent fires so the next state can
                // read it, and Finish is not called.
                Debug.Log("PVUELog - There was an error Moving Item To User From Character! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }, null);
        }
    }
}
