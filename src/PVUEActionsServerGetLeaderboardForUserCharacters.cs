/*
 * Fetches from the PlayFab server API a leaderboard of all of one player's characters for a given
 * statistic, up to a maximum count, and stores the entries as an array of wrapped leaderboard
 * entries. OnEnter builds the request and starts the asynchronous call. The success callback
 * writes the array and finishes. The failure callback writes the error text and sends errorEvent
 * without calling Finish.
 */
using HutongGames.PlayMaker;
using CharacterLeaderboardEntry = WeltaLin.ServerModels.CharacterLeaderboardEntry;
using PlayFab;
using PlayFab.ServerModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves a list of all of the user's characters for the given statistic.")]
    public class PVUEActionsServerGetLeaderboardForUserCharacters : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Unique identifier for the title-specific statistic for the leaderboard.")]
        public FsmString statisticName;

        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;

        /// <summary>
        /// No Reset supplies a default here, so the cap sent is whatever the state sets on this
        /// field.
        /// </summary>
        [RequiredField]
        [Tooltip("Maximum number of entries to retrieve.")]
        public FsmInt maxResultsCount;

        [ActionSection("Response Properties")]
        [UIHint(UIHint.Variable)]
        [Tooltip("Ordered list of leaderboard entries. (Read Only)")]
        [ArrayEditor(typeof(CharacterLeaderboardEntry))]
        public FsmArray leaderBoard;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            /* Initiate the request for the User's leader board for characters. */
            GetLeaderboardForUsersCharactersRequest request = new GetLeaderboardForUsersCharactersRequest
            {
                StatisticName = statisticName.Value,
                PlayFabId = playfabID.Value,
                MaxResultsCount = maxResultsCount.Value
            };

            // Until a callback fires, the action stays active and leaderBoard keeps its previous
            // contents.
            PlayFabServerAPI.GetLeaderboardForUserCharacters(request, result =>
            {
                // The array is sized to the returned count, so no slot stays empty; zero entries
                // give a zero-length array.
                CharacterLeaderboardEntry[] tempLog = new CharacterLeaderboardEntry[result.Leaderboard.Count];

                for (int i = 0; i < result.Leaderboard.Count; i++)
                {
                    // Every entry is wrapped in a new ScriptableObject that references the PlayFab
                    // entry, matching the element type declared for the output array.
                    tempLog[i] = ScriptableObject.CreateInstance<CharacterLeaderboardEntry>();
                    tempLog[i].characterLeaderboardEntry = result.Leaderboard[i];
                }

                // One assignment replaces the earlier array as a whole.
                leaderBoard.Values = tempLog;

                /* Send to log if debug is turned on. */
                if (log) Debug.Log("PVUELog - Getting Leader For User Characters was successful (Server)!");

                // Finish is called only here, after the array is stored.
                Finish();
            }, errorCall =>
            {
                /* Send to log. */
                Debug.Log("PVUELog - There was an error Getting Leader For User Characters (Server)! The error is: '" + errorCall.Error + "'!");

                /* Set error to be fired in log.*/
                error.Value = errorCall.Error.ToString();

                /* Fire custom event. */
                Fsm.Event(errorEvent);
            });
        }
    }
}
