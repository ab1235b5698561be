/*
 * Asks the PlayFab server API for one character's statistics and splits the returned name-to-value
 * dictionary into two parallel PlayMaker arrays, names in one and integer values in the other.
 * OnEnter only builds the request from the player and character IDs and starts the call. The
 * outputs are filled, and Finish is called, inside the success callback. On failure the error text
 * goes into error and errorEvent is sent, and Finish is not called.
 */
using HutongGames.PlayMaker;
using WeltaLin;
using PlayFab;
using PlayFab.ServerModels;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves the title-specific custom data for the user which is readable and writable by the client.")]
    public class PVUEActionsServerGetCharacterStatistics : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID; 

        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
        public FsmString characterID; 

        [ActionSection("Response Properties")]

        [Tooltip("User specific data for this title. Key of Key-Value Pair (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray CharacterStatistics_Keys;

        [Tooltip("User specific data for this title. Value of Key-Value Pair. Data stored for the specified user data key. (Read Only)")]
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
            /* Initiate the request for the Character's statistics. */
            GetCharacterStatisticsRequest request = new GetCharacterStatisticsRequest
            {
                PlayFabId = playfabID.Value,
                CharacterId = characterID.Value
            };

            // The call is asynchronous, so the action stays active after OnEnter returns and
            // nothing is written to the output arrays until a callback runs.
            PlayFabServerAPI.GetCharacterStatistics(request, result =>
            {
                // Keys and Values of the same dictionary enumerate in matching order, so index i
                // in both output arrays forms one pair. An empty dictionary gives two empty
                // arrays.
                CharacterStatistics_Keys.Values = new List<string>(result.CharacterStatistics.Keys).ToArray();

                var CharacterStatistics_Value_List = new List<int>(result.CharacterStatistics.Values);
                // The ints are boxed one by one into a new object[] because an int[] cannot be
                // assigned where object[] is expected. For example, a result of hp 40 and mp 12
                // ends as Keys [hp, mp] and Value [40, 12].
                CharacterStatistics_Value.Values = new object[CharacterStatistics_Value_List.Count];

                for (int i = 0; i < CharacterStatistics_Value_List.Count; i++)
                {
                    CharacterStatistics_Value.Values[i] = CharacterStatistics_Value_List[i];
                }

                /* Send to log if debug is turned on. */
                if (log) Debug.Log("PVUELog - Getting Character Statistics was successful (Server)!");

                // Finish runs only after both arrays are filled, so the next state reads a
                // complete pair of arrays.
                Finish();
            }, errorCall =>
            {
                /* Send to log. */
                Debug.Log("PVUELog - There was an error Getting Character Statistics (Server)! The error is: '" + errorCall.Error + "'!");

                /* Set error to be fired in log.*/
                error.Value = errorCall.Error.ToString();

                /* Fire custom event. */
                Fsm.Event(errorEvent);
            });
        }
    }
}
