using UnityEngine;

namespace WeltaLin.ServerModels {
/// <summary>
/// Scriptable object class of Server Character Result.
/// </summary>
[System.Serializable]
public class CharacterResult : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ServerModels.CharacterResult _characterResult;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ServerModels.CharacterResult characterResult {
    // The setter keeps the reference as passed.
    set { _characterResult = value;}
    get { return _characterResult; }
  }
}}
