/*
 * Builds a list of PlayFab statistic updates from parallel inspector arrays and stores them as
 * ScriptableObject wrappers in the statistics FSM array, without calling PlayFab. OnEnter walks
 * statisticNames and pairs each name with the value and the optional version at the same index. It
 * then wraps each StatisticUpdate in a new instance whose statisticUpdate field holds it. The
 * wrappers replace the array contents, and the action finishes.
 */
using HutongGames.PlayMaker.Actions;
using HutongGames.PlayMaker;
using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;
using System.Collections.Generic;
using WeltaLin.ClientModels;


namespace HutongGames.PlayMaker.Actions
{
  [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
  [Tooltip("Sets the Request Properties of the Statistic Update.")]
  public class PVUEActionsClientSetStatisticUpdateProperties : FsmStateAction {
    [ActionSection("Request Properties")]
    [RequiredField]
    [Tooltip("Unique name of the statistic.")]
    public FsmString [] statisticNames;

    [RequiredField]
    [Tooltip("Statistic value for the player.")]
    public FsmInt [] values;

    [Tooltip("For updates to an existing statistic value for a player, the version of the statistic when it was loaded. Null when setting the statistic value for the first time.")]
    public FsmInt [] versions;

    [ActionSection("Response Properties")]
    [UIHint(UIHint.Variable)]
    [Tooltip("Statistics to return.")]
    [ArrayEditor(typeof(WeltaLin.ClientModels.StatisticUpdate))]
    public FsmArray statistics;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;

    [Tooltip("Turn on the provide the debug info.")]
    public bool log;

    [Tooltip("Fire this event when a Login error is received.")]
    public FsmEvent errorEvent;


    public override void OnEnter() {
      List<PlayFab.ClientModels.StatisticUpdate> updateStatisticValueRequest = new List<PlayFab.ClientModels.StatisticUpdate> ();
      // values is indexed alongside statisticNames and must be at least as long, or an
      // IndexOutOfRangeException is thrown. A missing versions entry leaves the version null.
      for (int i = 0; i < statisticNames.Length; i++) {
        updateStatisticValueRequest.Add(new PlayFab.ClientModels.StatisticUpdate());
        updateStatisticValueRequest [i].StatisticName = statisticNames [i].Value;
        // A negative version makes Convert.ToUInt32 throw OverflowException. For example, names A
        // and B with versions [4] give A version 4 and B version null.
        updateStatisticValueRequest [i].Version = (versions != null && i < versions.Length) ? (uint?)System.Convert.ToUInt32 (versions [i].Value) : null;
        updateStatisticValueRequest [i].Value = values [i].Value;
      }

      // The wrapper array has exactly one entry per statistic name, and an empty statisticNames
      // gives an empty array.
      WeltaLin.ClientModels.StatisticUpdate [] tempArr = new WeltaLin.ClientModels.StatisticUpdate [updateStatisticValueRequest.Count];

      for (int i = 0; i < updateStatisticValueRequest.Count; i++) {
        tempArr [i] = ScriptableObject.CreateInstance<WeltaLin.ClientModels.StatisticUpdate> ();
        tempArr [i].statisticUpdate = updateStatisticValueRequest [i];
      }
      // Assigning Values replaces the earlier contents rather than appending to them.
      statistics.Values = tempArr;

      Finish ();
    }
  }
}
