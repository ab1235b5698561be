using UnityEngine;

namespace WeltaLin.ClientModels {
/// <summary>
/// Scriptable object class of Client Game Info.
/// </summary>
[System.Serializable]
public class GameInfo : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ClientModels.GameInfo _gameInfo;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ClientModels.GameInfo gameInfo {
    // The setter keeps the reference as passed.
    set { _gameInfo = value;}
    get { return _gameInfo; }
  }
}}
