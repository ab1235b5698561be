using UnityEngine;

namespace WeltaLin.ClientModels {
/// <summary>
/// Scriptable object class of Client Statistic Update.
/// </summary>
[System.Serializable]
public class StatisticUpdate : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ClientModels.StatisticUpdate _statisticUpdate;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ClientModels.StatisticUpdate statisticUpdate {
    // The setter keeps the reference as passed.
    set { _statisticUpdate = value;}
    get { return _statisticUpdate; }
  }
}}
