using UnityEngine;

namespace WeltaLin.ServerModels {
/// <summary>
/// Scriptable object class of Server Player Statistic.
/// </summary>
[System.Serializable]
public class PlayerStatistic : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ServerModels.PlayerStatistic _playerStatistic;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ServerModels.PlayerStatistic playerStatistic {
    // The setter keeps the reference as passed.
    set { _playerStatistic = value;}
    get { return _playerStatistic; }
  }
}}
