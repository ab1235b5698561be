using UnityEngine;

namespace WeltaLin.ClientModels {
/// <summary>
/// Scriptable object class of Client Player Leaderboard Entry.
/// </summary>
[System.Serializable]
public class PlayerLeaderboardEntry : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ClientModels.PlayerLeaderboardEntry _playerLeaderboardEntry;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ClientModels.PlayerLeaderboardEntry playerLeaderboardEntry {
    // The setter keeps the reference as passed.
    set { _playerLeaderboardEntry = value;}
    get { return _playerLeaderboardEntry; }
  }
}}
