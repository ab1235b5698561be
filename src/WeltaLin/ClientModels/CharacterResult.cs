using UnityEngine;

namespace WeltaLin.ClientModels {
/// <summary>
/// Scriptable object class of Character Result.
/// A character associated with a user account.
/// </summary>
[System.Serializable]
public class CharacterResult : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize it.
  /// </summary>
  PlayFab.ClientModels.CharacterResult _characterResult;

  /// <summary>
  /// A character associated with a user account.
  /// </summary>
  public PlayFab.ClientModels.CharacterResult characterResult {
    // The setter keeps the reference as passed, null included.
    set { _characterResult = value;}
    get { return _characterResult; }
  }
}}
