using UnityEngine;

namespace WeltaLin.AdminModels {
/// <summary>
/// Scriptable object class of Admin Player Profile.
/// </summary>
[System.Serializable]
public class PlayerProfile : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.AdminModels.PlayerProfile _playerProfile;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.AdminModels.PlayerProfile playerProfile {
    // The setter keeps the reference as passed.
    set { _playerProfile = value;}
    get { return _playerProfile; }
  }
}}
