/*
 * Lists the versions of one statistic through PlayFab's admin GetPlayerStatisticVersions call, as
 * a PlayMaker action. OnEnter sends the statistic name. When the reply arrives, the success
 * callback wraps each returned version in a new Unity object, stores them in playerStatistics and
 * calls Finish. The failure callback stores the error text and sends errorEvent instead.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;
using Response = PlayFab.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
  [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
  [Tooltip("Retrieves the information on the available versions of the specified statistic.")]
  public class PVUEActionsAdminGetPlayerStatisticVersions : FsmStateAction
  {
    [ActionSection("Request Properties")]
    [Tooltip("Unique name of the statistic.")]
    public FsmString statisticName; //Required

    [ActionSection("Response Properties")]
    [Tooltip("Version change history of the statistic. (Read Only)")]
    [UIHint(UIHint.Variable)]
    [ArrayEditor(typeof(PlayerStatisticVersion), "", 0, 0, 65536)]
    public FsmArray playerStatistics; //Response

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
      Response.GetPlayerStatisticVersionsRequest request = new Response.GetPlayerStatisticVersionsRequest
      {
        StatisticName = statisticName.Value,
      };

      PlayFab.PlayFabAdminAPI.GetPlayerStatisticVersions(request, (result) =>
      {
        // The array is sized to the result count, so a reply with no versions replaces the old
        // contents with an empty array.
        PlayerStatisticVersion[] psList = new PlayerStatisticVersion[result.StatisticVersions.Count];

        for(int i=0; i < result.StatisticVersions.Count; i++)
        {
          // A new ScriptableObject per version is what lets it sit in an FsmArray of Unity
          // objects; for example, three versions give three instances.
          psList[i] = ScriptableObject.CreateInstance<PlayerStatisticVersion>();
          psList[i].playerStatisticVersion = result.StatisticVersions[i];
        }

        playerStatistics.Values = psList;

        if (log) { Debug.Log("PVUELog - Getting Player Statistic Versions was successful!"); }

        Finish();
      },
      (errorCall) =>
      {
        Debug.Log("PVUELog - There was an error Getting Player Statistic Versions! The error is: '" + errorCall.Error + "'!");

        error.Value = errorCall.Error.ToString();
        // Finish is not called on failure, so leaving the state depends on errorEvent.
        Fsm.Event(errorEvent);
      });
    }
  }
}
