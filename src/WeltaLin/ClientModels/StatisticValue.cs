using UnityEngine;

namespace WeltaLin.ClientModels {
/// <summary>
/// Scriptable object class of Client Statistic Value.
/// </summary>
[System.Serializable]
public class StatisticValue : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ClientModels.StatisticValue _statisticValue;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ClientModels.StatisticValue statisticValue {
    // The setter keeps the reference as passed.
    set { _statisticValue = value;}
    get { return _statisticValue; }
  }
}}
