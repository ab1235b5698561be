using UnityEngine;

namespace WeltaLin.ClientModels {
/// <summary>
/// Scriptable object class of Client Player Profile View Constraints.
/// </summary>
[System.Serializable]
public class PlayerProfileViewConstraints : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ClientModels.PlayerProfileViewConstraints _playerProfileViewConstraints;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ClientModels.PlayerProfileViewConstraints playerProfileViewConstraints {
    // The setter keeps the reference as passed.
    set { _playerProfileViewConstraints = value;}
    get { return _playerProfileViewConstraints; }
  }
}}
