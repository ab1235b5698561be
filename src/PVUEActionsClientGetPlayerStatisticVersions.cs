/*
 * Sends the statistic name from a PlayMaker variable to PlayFab's GetPlayerStatisticVersions call
 * when the state is entered, and copies the returned version list into an FsmArray. On success the
 * action finishes. On error it writes the error text and fires the error event, and the action is
 * left unfinished.
 */
using System;
using UnityEngine;
using HutongGames.PlayMaker;
using WeltaLin;
using WeltaLin.ClientModels;
using PlayFab;
using PlayFab.ClientModels;
using PlayerStatisticVersion = WeltaLin.ClientModels.PlayerStatisticVersion;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Retrieves the information on the available versions of the specified statistic.")]
    public class PVUEActionsClientGetPlayerStatisticVersions : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [Tooltip("Unique name of the statistic.")]
        public FsmString statisticName;

        [ActionSection("Response Properties")]
        [Tooltip("Version change history of the statistic. (Read Only)")]
        [ArrayEditor(typeof(PlayerStatisticVersion), "", 0, 0, 65536)]
        public FsmArray statisticVersions;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        /// <summary>
        /// Fired from the error callback for any failed call, whatever kind of error it is; that
        /// path never calls Finish, so the state leaves only through this event's transition.
        /// </summary>
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            var request = new GetPlayerStatisticVersionsRequest
            {
                StatisticName = statisticName.Value
            };

            PlayFabClientAPI.GetPlayerStatisticVersions(request, result =>
            {
                // The array is sized from the result count. An empty version list therefore stores
                // an empty array, and any earlier contents are replaced.
                PlayerStatisticVersion[] data = new PlayerStatisticVersion[result.StatisticVersions.Count];
                for (int i = 0; i < result.StatisticVersions.Count; i++)
                {
                    // Each PlayFab version record is wrapped in a new ScriptableObject of the
                    // WeltaLin type, so the object-typed FsmArray can hold it.
                    data[i] = ScriptableObject.CreateInstance<PlayerStatisticVersion>();
                    data[i].playerStatisticVersion = result.StatisticVersions[i];
                }

                statisticVersions.Values = data;

                if (log == true)
                {
                    Debug.Log("PVUELog - Getting Player Statistics Versions was successful (Client)!");
                }

                Finish();
            },
            errorCall =>
            {
                // Error logging ignores the log flag; only the success message is gated by it.
                Debug.Log("PVUELog - There was an error Getting Player Statistics Versions (Client)! The error is: '" + errorCall.Error + "'!");

                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
