/*
 * Moves one item instance between two characters of the same player through the PlayFab server
 * API, as a PlayMaker action. OnEnter builds the request from four FSM string variables, starts
 * the asynchronous call and returns. The reply carries nothing that is copied back into the FSM.
 * Success optionally logs and finishes the action, while failure stores the error code's name and
 * sends errorEvent.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// MoveItemToCharacterFromCharacter moves an item from a character's inventory into another of the users's character's inventory.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Moves an item from a character's inventory into another of the users's character's inventory.")]
    public class PVUEActionsServerMoveItemToCharacterFromCharacter : FsmStateAction
    {
        [RequiredField]
        [ActionSection("Request Properties")]
        [Tooltip("PlayFab unique identifier of the user whose item is being modified.")]
        public FsmString playfabID;

        [RequiredField]
        [Tooltip("Unique identifier of the character that currently has the item.")]
        public FsmString givingCharacterID;

        [RequiredField]
        [Tooltip("Unique identifier of the character that will be receiving the item.")]
        public FsmString receivingCharacterID;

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
            // The giving and receiving character IDs are passed as entered; the request does not
            // compare them.
            var request = new MoveItemToCharacterFromCharacterRequest
            {
                PlayFabId = playfabID.Value,
                GivingCharacterId = givingCharacterID.Value,
                ReceivingCharacterId = receivingCharacterID.Value,
                ItemInstanceId = itemInstanceID.Value
            };

            // The result object is not read; completing the action is the only effect of a
            // successful move.
            PlayFabServerAPI.MoveItemToCharacterFromCharacter(request, (result) =>
            {
                if (log)
                {
                    Debug.Log("PVUELog - Moving Item To Character From Character was successful!");
                }
                // Finish marks completion, so an FSM transition on finish fires only after the
                // server has confirmed the move.
                Finish();
            },
            (errorCall) =>
            {
                // Logged unconditionally, unlike the success message. Setting error before
                // Fsm.Event lets the state reached by errorEvent read the failure reason.
                Debug.Log("PVUELog - There was an error Moving Item To Character From Character! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }, null);
        }
    }
}
