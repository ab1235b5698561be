/*
 * Fetches the title's player statistic definitions from the PlayFab Admin API and passes them to
 * the FSM as an array of wrapper objects. The request carries no parameters. On success each
 * PlayFab definition is wrapped in a new PlayerStatisticDefinition ScriptableObject, the array is
 * stored in statisticDefinitions, and the action finishes. On failure the error code goes into
 * error and errorEvent fires.
 */
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;
using PlayFab;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Retrieves the configuration information for all player statistics defined in the title, regardless of whether they have a reset interval.")]
    public class PVUEActionsAdminGetPlayerStatisticDefinitions : FsmStateAction
    {
        [ActionSection("Response Properties")]
        [UIHint(UIHint.Variable)]
        [Tooltip("Updated statistic definition.")]
        [ArrayEditor(typeof(PlayerStatisticDefinition))]
        public FsmArray statisticDefinitions;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            PlayFab.AdminModels.GetPlayerStatisticDefinitionsRequest request = new PlayFab.AdminModels.GetPlayerStatisticDefinitionsRequest();

            PlayFabAdminAPI.GetPlayerStatisticDefinitions(request,
                (PlayFab.AdminModels.GetPlayerStatisticDefinitionsResult result) =>
                {
                    // The array is sized from the reply, so a title with no statistics stores an
                    // empty array rather than keeping the old contents.
                    PlayerStatisticDefinition[] _statisticDefinitions = new PlayerStatisticDefinition[result.Statistics.Count];
                    for (int i = 0; i < result.Statistics.Count; i++)
                    {
                        // ScriptableObjects are created through CreateInstance rather than new. A
                        // fresh wrapper is made for each definition on every run, so three
                        // statistics produce three new objects each time.
                        _statisticDefinitions[i] = ScriptableObject.CreateInstance<PlayerStatisticDefinition>();
                        _statisticDefinitions[i].playerStatisticDefinition = result.Statistics[i];
                    }
                    statisticDefinitions.Values = _statisticDefinitions;

                    if (log) Debug.Log("PVUELog - Getting Player Definitions was successful!");

                    Finish();
                },
                (PlayFabError errorCall) =>
                {
                    // This is logged whatever the log flag says; only the success line is
                    // optional.
                    Debug.Log("PVUELog - There was an error Getting Player Definitions! The error is: '" + errorCall.Error + "'!");
                    error.Value = errorCall.Error.ToString();
                    Fsm.Event(errorEvent);
                }
            );
        }
    }
}
