using UnityEngine;

namespace WeltaLin.AdminModels {
/// <summary>
/// Scriptable object class of Admin Game Mode Info.
/// </summary>
[System.Serializable]
public class GameModeInfo : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.AdminModels.GameModeInfo _gameModeInfo;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.AdminModels.GameModeInfo gameModeInfo {
    // The setter keeps the reference as passed.
    set { _gameModeInfo = value;}
    get { return _gameModeInfo; }
  }
}}
