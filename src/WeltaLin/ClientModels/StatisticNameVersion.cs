using UnityEngine;

namespace WeltaLin.ClientModels {
/// <summary>
/// Scriptable object class of Client Statistic Name Version.
/// </summary>
[System.Serializable]
public class StatisticNameVersion : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ClientModels.StatisticNameVersion _statisticNameVersion;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ClientModels.StatisticNameVersion statisticNameVersion {
    // The setter keeps the reference as passed.
    set { _statisticNameVersion = value;}
    get { return _statisticNameVersion; }
  }
}}
