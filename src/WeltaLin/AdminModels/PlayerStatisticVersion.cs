using UnityEngine;

namespace WeltaLin.AdminModels {
/// <summary>
/// Scriptable object class of Admin Player Statistic Version.
/// </summary>
[System.Serializable]
public class PlayerStatisticVersion : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.AdminModels.PlayerStatisticVersion _playerStatisticVersion;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.AdminModels.PlayerStatisticVersion playerStatisticVersion {
    // The setter keeps the reference as passed.
    set { _playerStatisticVersion = value;}
    get { return _playerStatisticVersion; }
  }
}}
