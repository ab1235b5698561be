/*
 * Resets a statistic through PlayFab's admin IncrementPlayerStatisticVersion call, as a PlayMaker
 * action. OnEnter sends the statistic name. When the reply arrives, the success callback wraps the
 * single returned version in a new Unity object, stores it in playerStatistic and calls Finish.
 * The failure callback stores the error text and sends errorEvent.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;
using Response = PlayFab.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
  [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
  [Tooltip("Resets the indicated statistic, removing all player entries for it and backing up the old values.")]
  public class PVUEActionsAdminIncrementPlayerStatisticVersion : FsmStateAction
  {
    [ActionSection("Request Properties")]
    [Tooltip("Unique name of the statistic.")]
    public FsmString statisticName; //Required

    [ActionSection("Response Properties")]
    [Tooltip("Version change history of the statistic. (Read Only)")]
    [UIHint(UIHint.Variable)]
    [ObjectType(typeof(PlayerStatisticVersion))]
    public FsmObject playerStatistic; //Response

    [ActionSection("Miscellaneous Properties")]
    [Tooltip("Gets the error string fired.")]
    public FsmString error;

    [Tooltip("Turn on the provide the debug info.")]
    public bool log;

    [Tooltip("Fire this event when a Login error is received.")]
    public FsmEvent errorEvent;

    public override void OnEnter()
    {
      // statisticName has no RequiredField attribute, so its value is sent as it stands.
      Response.IncrementPlayerStatisticVersionRequest request = new Response.IncrementPlayerStatisticVersionRequest
      {
        StatisticName = statisticName.Value,
      };

      PlayFab.PlayFabAdminAPI.IncrementPlayerStatisticVersion(request, (result) =>
      {
        // A new ScriptableObject is created for each successful call, and the FsmObject then
        // points to the newest one.
        PlayerStatisticVersion po = ScriptableObject.CreateInstance<PlayerStatisticVersion>();
        po.playerStatisticVersion = result.StatisticVersion;

        playerStatistic.Value = po;

        if (log) { Debug.Log("PVUELog - Incrementing Player Statistic Version was successful!"); }

        Finish();
      }, (errorCall) =>
      {
        Debug.Log("PVUELog - There was an error Incrementing Player Statistic Version! The error is: '" + errorCall.Error + "'!");

        error.Value = errorCall.Error.ToString();
        // Finish is not called on failure, so leaving the state depends on errorEvent.
        Fsm.Event(errorEvent);
      });
    }
  }
}
