using UnityEngine;

namespace WeltaLin.ServerModels {
/// <summary>
/// Scriptable object class of Server Statistic Name Version.
/// </summary>
[System.Serializable]
public class StatisticNameVersion : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ServerModels.StatisticNameVersion _statisticNameVersion;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ServerModels.StatisticNameVersion statisticNameVersion {
    // The setter keeps the reference as passed.
    set { _statisticNameVersion = value;}
    get { return _statisticNameVersion; }
  }
}}
