using UnityEngine;

namespace WeltaLin.ServerModels {
/// <summary>
/// Scriptable object class of Server Player Leaderboard Entry.
/// </summary>
[System.Serializable]
public class PlayerLeaderboardEntry : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ServerModels.PlayerLeaderboardEntry _playerLeaderboardEntry;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ServerModels.PlayerLeaderboardEntry playerLeaderboardEntry {
    // The setter keeps the reference as passed.
    set { _playerLeaderboardEntry = value;}
    get { return _playerLeaderboardEntry; }
  }
}}
