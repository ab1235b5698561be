using UnityEngine;

namespace WeltaLin.ServerModels {
/// <summary>
/// Scriptable object class of Server Statistic Update.
/// </summary>
[System.Serializable]
public class StatisticUpdate : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ServerModels.StatisticUpdate _statisticUpdate;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ServerModels.StatisticUpdate statisticUpdate {
    // The setter keeps the reference as passed.
    set { _statisticUpdate = value;}
    get { return _statisticUpdate; }
  }
}}
