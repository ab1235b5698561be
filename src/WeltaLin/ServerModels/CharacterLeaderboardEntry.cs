using UnityEngine;

namespace WeltaLin.ServerModels {
/// <summary>
/// Scriptable object class of Character Leaderboard Entry.
/// Represents a participant of a title leaderboard.
/// </summary>
[System.Serializable]
public class CharacterLeaderboardEntry : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this private field.
  /// </summary>
  PlayFab.ServerModels.CharacterLeaderboardEntry _characterLeaderboardEntry;

  /// <summary>
  /// Represents a participant of a title leaderboard.
  /// </summary>
  public PlayFab.ServerModels.CharacterLeaderboardEntry characterLeaderboardEntry {
    // The setter keeps the reference as passed.
    set { _characterLeaderboardEntry = value;}
    get { return _characterLeaderboardEntry; }
  }
}}
