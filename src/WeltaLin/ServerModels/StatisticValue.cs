using UnityEngine;

namespace WeltaLin.ServerModels {
/// <summary>
/// Scriptable object class of Server Statistic Value.
/// </summary>
[System.Serializable]
public class StatisticValue : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ServerModels.StatisticValue _statisticValue;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ServerModels.StatisticValue statisticValue {
    // The setter keeps the reference as passed.
    set { _statisticValue = value;}
    get { return _statisticValue; }
  }
}}
