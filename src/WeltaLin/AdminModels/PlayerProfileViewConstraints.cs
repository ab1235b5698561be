using UnityEngine;

namespace WeltaLin.AdminModels {
/// <summary>
/// Scriptable object class of Admin Player Profile View Constraints.
/// </summary>
[System.Serializable]
public class PlayerProfileViewConstraints : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.AdminModels.PlayerProfileViewConstraints _playerProfileViewConstraints;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.AdminModels.PlayerProfileViewConstraints playerProfileViewConstraints {
    // The setter keeps the reference as passed.
    set { _playerProfileViewConstraints = value;}
    get { return _playerProfileViewConstraints; }
  }
}}
