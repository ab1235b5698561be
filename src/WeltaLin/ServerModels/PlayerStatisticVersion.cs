using UnityEngine;

namespace WeltaLin.ServerModels {
/// <summary>
/// Scriptable object class of Server Player Statistic Version.
/// </summary>
[System.Serializable]
public class PlayerStatisticVersion : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ServerModels.PlayerStatisticVersion _playerStatisticVersion;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ServerModels.PlayerStatisticVersion playerStatisticVersion {
    // The setter keeps the reference as passed.
    set { _playerStatisticVersion = value;}
    get { return _playerStatisticVersion; }
  }
}}
