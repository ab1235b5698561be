using UnityEngine;

namespace WeltaLin.ClientModels {
/// <summary>
/// Scriptable object class of Client Player Statistic Version.
/// </summary>
[System.Serializable]
public class PlayerStatisticVersion : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ClientModels.PlayerStatisticVersion _playerStatisticVersion;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ClientModels.PlayerStatisticVersion playerStatisticVersion {
    // The setter keeps the reference as passed.
    set { _playerStatisticVersion = value;}
    get { return _playerStatisticVersion; }
  }
}}
