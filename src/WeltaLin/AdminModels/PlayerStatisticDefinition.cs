using UnityEngine;

namespace WeltaLin.AdminModels {
/// <summary>
/// Scriptable object class of Admin Player Statistic Definition.
/// </summary>
[System.Serializable]
public class PlayerStatisticDefinition : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.AdminModels.PlayerStatisticDefinition _playerStatisticDefinition;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.AdminModels.PlayerStatisticDefinition playerStatisticDefinition {
    // The setter keeps the reference as passed.
    set { _playerStatisticDefinition = value;}
    get { return _playerStatisticDefinition; }
  }
}}
