/*
 * Grants a character of a catalog type to a player through the PlayFab server API and returns the
 * new character's ID. OnEnter builds the request from the player ID, character name and character
 * type, then returns at once. The success callback writes characterID and finishes the action. The
 * failure callback writes the error text and sends errorEvent without finishing.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Grants the specified character type to the user. CharacterIds are not globally unique; characterId must be evaluated with the parent PlayFabId to guarantee uniqueness.")]
    public class PVUEActionsServerGrantCharacterToUser : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;

        [RequiredField]
        [Tooltip("Non-unique display name of the character being granted.")]
        public FsmString characterName;

        [RequiredField]
        [Tooltip("Catalog item identifier of the item in the user's inventory that corresponds to the character in the catalog to be created.")]
        public FsmString characterType;

        [ActionSection("Response Properties")]
        [Tooltip("Unique identifier tagged to this character.")]
        public FsmString characterID;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            /* Initiate the request to grant a character to a user. */
            GrantCharacterToUserRequest request = new GrantCharacterToUserRequest
            {
                PlayFabId = playfabID.Value,
                CharacterName = characterName.Value,
                CharacterType = characterType.Value,
            };

            /* Make a server call to Grant Character To User functionality. */
            PlayFabServerAPI.GrantCharacterToUser(request, result => 
            {
                /* Update locale fields with results. */
                characterID.Value = result.CharacterId;

                /* Send to log if debug is turned on. */
                if (log) Debug.Log("PVUELog - Granting Character To User was successful (Server)!");

                // Finish comes after characterID is set, so the next state already sees the new
                // ID.
                Finish();
            }, errorCall => 
            {
                /* Send to log. */
                Debug.Log("PVUELog - There was an error Granting Character To User (Server)! The error is: '" + errorCall.Error + "'!");

                /* Set error to be fired in log.*/
                error.Value = errorCall.Error.ToString();

                /* Fire custom event. */
                Fsm.Event(errorEvent);
            });
        }
    }
}
