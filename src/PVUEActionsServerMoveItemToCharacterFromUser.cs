/*
 * Moves one item instance from a player's own inventory into one of that player's characters
 * through the PlayFab server API, as a PlayMaker action. OnEnter copies three FSM strings into the
 * request and starts the asynchronous call. The reply has no data copied back into the FSM.
 * Success finishes the action, and failure records the error and sends errorEvent instead.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// MoveItemToCharacterFromUser moves an item from a user's inventory into their charcter's inventory.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Moves an item from a character's inventory into another of the users's character's inventory.")]
    public class PVUEActionsServerMoveItemToCharacterFromUser : FsmStateAction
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
            // The values are read once on entering the state; the call runs in the background
            // after OnEnter returns.
            var request = new MoveItemToCharacterFromUserRequest
            {
                PlayFabId = playfabID.Value,
                CharacterId = characterID.Value,
                ItemInstanceId = itemInstanceID.Value
            };

            PlayFabServerAPI.MoveItemToCharacterFromUser(request, (result) =>
            {
                if (log)
                {
                    Debug.Log("PVUELog - Moving Item To Character From User was successful!");
                }
                // This is reached only after the server reports success, so the action stays
                // active while the request is in flight.
                Finish();
            },
            (errorCall) =>
            {
                // Logged whether or not log is set; error receives the error code's name before
                // the event is sent. The action is not finished on this path.
                Debug.Log("PVUELog - There was an error Moving Item To Character From User! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }, null);
        }
    }
}
