using UnityEngine;

namespace WeltaLin.ServerModels {
/// <summary>
/// Scriptable object class of Server Player Profile View Constraints.
/// </summary>
[System.Serializable]
public class PlayerProfileViewConstraints : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ServerModels.PlayerProfileViewConstraints _playerProfileViewConstraints;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ServerModels.PlayerProfileViewConstraints playerProfileViewConstraints {
    // The setter keeps the reference as passed.
    set { _playerProfileViewConstraints = value;}
    get { return _playerProfileViewConstraints; }
  }
}}
