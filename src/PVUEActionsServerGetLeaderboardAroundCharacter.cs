/*
 * Requests from the PlayFab server API a leaderboard for one statistic, centred on a given
 * character. It can filter by character type and caps the number of results. The returned entries
 * are stored as an array of wrapped leaderboard entries. The call is asynchronous: the array is
 * written and Finish called only in the success callback, while a failure stores the error text
 * and sends errorEvent without finishing.
 */
using HutongGames.PlayMaker;
using CharacterLeaderboardEntry = WeltaLin.ServerModels.CharacterLeaderboardEntry;
using PlayFab;
using PlayFab.ServerModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves a list of ranked characters for the given statistic, centered on the requested Character ID.")]
    public class PVUEActionsServerGetLeaderboardAroundCharacter : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Unique identifier for the title-specific statistic for the leaderboard.")]
        public FsmString statisticName;

        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;

        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID for a specific character on which to center the leaderboard.")]
        public FsmString characterID;

        [Tooltip("Optional character type on which to filter the leaderboard entries.")]
        public FsmString characterType;

        [Tooltip("Maximum number of entries to retrieve. Default 10, maximum 100.")]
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

        public override void Reset()
        {
            // Reset runs when the action is added or reset in the editor. It seeds only the result
            // cap, with 10, and leaves every other field as it was.
            maxResultsCount = 10;
        }

        public override void OnEnter()
        {
            /* Initiate the request for the Character's leader around board. */
            GetLeaderboardAroundCharacterRequest request = new GetLeaderboardAroundCharacterRequest
            {
                StatisticName = statisticName.Value,
                PlayFabId = playfabID.Value,
                CharacterId = characterID.Value,
				CharacterType = characterType.Value,
				MaxResultsCount = maxResultsCount.Value
			};

            // OnEnter returns as soon as the request is sent; the action remains active until one
            // of the callbacks runs.
            PlayFabServerAPI.GetLeaderboardAroundCharacter(request, result =>
            {
                // There is one wrapper slot per returned entry; an empty leaderboard yields a
                // zero-length array, which still replaces the old contents.
                CharacterLeaderboardEntry[] tempLog = new CharacterLeaderboardEntry[result.Leaderboard.Count];

                for (int i = 0; i < result.Leaderboard.Count; i++)
                {
                    // Each entry gets a new wrapper holding a reference to the PlayFab entry,
                    // because the output array is declared for the wrapper type.
                    tempLog[i] = ScriptableObject.CreateInstance<CharacterLeaderboardEntry>();
                    tempLog[i].characterLeaderboardEntry = result.Leaderboard[i];
                }

                // The whole array is assigned in one step, so readers of leaderBoard never see a
                // partly filled list.
                leaderBoard.Values = tempLog;

                /* Send to log if debug is turned on. */
                if (log) Debug.Log("PVUELog - Getting Leader Around Character was successful (Server)!");

                // Finish follows the assignment, so the next state already has the new entries.
                Finish();
            }, errorCall =>
            {
                /* Send to log. */
                Debug.Log("PVUELog - There was an error Getting Leader Around Character (Server)! The error is: '" + errorCall.Error + "'!");

                /* Set error to be fired in log.*/
                error.Value = errorCall.Error.ToString();

                /* Fire custom event. */
                Fsm.Event(errorEvent);
            });
        }
    }
}
