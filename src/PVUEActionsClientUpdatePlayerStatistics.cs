/*
 * Sends a batch of statistic updates for the current player to PlayFab when the state is entered.
 * The WeltaLin wrappers in the statistics array are unwrapped into PlayFab update objects and sent
 * in one request. The action then finishes on success, or records the error and fires errorEvent
 * on failure.
 */
using System.Collections.Generic;
using UnityEngine;
using HutongGames.PlayMaker;
using WeltaLin;
using WeltaLin.ClientModels;
using PlayFab;
using PlayFab.ClientModels;
using StatisticUpdate = WeltaLin.ClientModels.StatisticUpdate;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Updates the values of the specified title-specific statistics for the user. By default, clients are not permitted to update statistics. Developers may override this setting in the Playfab Game Manager > Settings > API Features.")]
    public class PVUEActionsClientUpdatePlayerStatistics : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [RequiredField]
        [UIHint(UIHint.Variable)]
        [Tooltip("Statistics to be updated with the provided values.")]
        [ArrayEditor(typeof(StatisticUpdate), "", 0, 0, 65536)]
        public FsmArray statistics;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // The array is expected to hold WeltaLin StatisticUpdate wrappers; each wrapper's
            // statisticUpdate field is the object that gets sent.
            StatisticUpdate[] statisticUpdateValues = statistics.Values as StatisticUpdate[];
            global::PlayFab.ClientModels.StatisticUpdate[] newStatisticUpdate = new global::PlayFab.ClientModels.StatisticUpdate[statisticUpdateValues.Length];

            // Order is kept, so update i in the request comes from wrapper i, and an empty array
            // sends an empty list.
            for (int i = 0; i < newStatisticUpdate.Length; i++)
            {
                newStatisticUpdate[i] = new global::PlayFab.ClientModels.StatisticUpdate();
                // The slot ends up holding the wrapper's own PlayFab object, not the instance
                // created just above.
                newStatisticUpdate[i] = statisticUpdateValues[i].statisticUpdate;
            }

            var request = new UpdatePlayerStatisticsRequest
            {
                Statistics = new List<global::PlayFab.ClientModels.StatisticUpdate>(newStatisticUpdate)
            };

            // The success result carries nothing this action stores; only the optional log and
            // Finish follow.
            PlayFabClientAPI.UpdatePlayerStatistics(request, result =>
            {
                if (log == true)
                {
                    Debug.Log("PVUELog - Updating Player Statistics was successful (Client)!");
                }

                Finish();
            },
            errorCall =>
            {
                Debug.Log("PVUELog - There was an error Updating Player Statistics (Client)! The error is: '" + errorCall.Error + "'!");

                // Finish is not called on failure, so the state moves on only through errorEvent.
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
