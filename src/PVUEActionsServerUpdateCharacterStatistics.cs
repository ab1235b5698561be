/*
 * Builds a statistic-name-to-value dictionary from two parallel PlayMaker arrays and sends it to
 * the PlayFab server API as an update for one character. The arrays are paired by index in OnEnter
 * before the request is made. The server call is asynchronous, so the action finishes only in the
 * success callback. A failure stores the error text and sends errorEvent instead.
 */
using HutongGames.PlayMaker;
using WeltaLin;
using PlayFab;
using PlayFab.ServerModels;
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Updates the values of the specified title-specific statistics for the specific character. By default, clients are not permitted to update statistics. Developers may override this setting in the Game Manager > Settings > API Features.")]
    public class PVUEActionsServerUpdateCharacterStatistics : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;

        /// <summary>
        /// Unlike the player ID, this field is not marked required, and its value goes into the
        /// request as it is.
        /// </summary>
        [Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
        public FsmString characterID;

        [Tooltip("Statistics to be updated with the provided values. Key of Key-Value Pair (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray CharacterStatistics_Keys;

        [Tooltip("Statistics to be updated with the provided values. Value of Key-Value Pair. Data stored for the specified user data key. (Read Only)")]
        [ArrayEditor(VariableType.Int)]
        public FsmArray CharacterStatistics_Value;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            /* Setup a locale dictionary. */
            Dictionary<string, int> infoLocal = new Dictionary<string, int>();

            /* Loop through and add to dictionary. */
            for (int i = 0; i < CharacterStatistics_Keys.Values.Length; i++)
            {
                // Keys and values pair by position: Keys [hp, mp] with Value [40, 12] gives hp 40
                // and mp 12. The loop length comes from the key array, so the value array needs at
                // least as many entries, and each value must be a boxed int for the unboxing cast.
                // A repeated key makes Dictionary.Add throw, and so does a null key, which a
                // non-string element produces through the as-cast.
                infoLocal.Add(CharacterStatistics_Keys.Values[i] as string, (int)CharacterStatistics_Value.Values[i]);
            }

            /* Initiate the request for the update of the Character statistics. */
            UpdateCharacterStatisticsRequest request = new UpdateCharacterStatisticsRequest
            {
                PlayFabId = playfabID.Value,
                CharacterId = characterID.Value,
                CharacterStatistics = infoLocal
            };

            // The dictionary is the full set sent to the server; an empty key array sends an empty
            // dictionary.
            PlayFabServerAPI.UpdateCharacterStatistics(request, result =>
            {
                /* Send to log if debug is turned on. */
                if (log) Debug.Log("PVUELog - Updating Character Statistics was successful (Server)!");

                // Finish waits for the server to confirm the update, so the next state runs only
                // after it has been accepted.
                Finish();
            }, errorCall =>
            {
                /* Send to log. */
                Debug.Log("PVUELog - There was an error Updating Character Statistics (Server)! The error is: '" + errorCall.Error + "'!");

                /* Set error to be fired in log.*/
                error.Value = errorCall.Error.ToString();

                /* Fire custom event. */
                Fsm.Event(errorEvent);
            });
        }

    }
}
