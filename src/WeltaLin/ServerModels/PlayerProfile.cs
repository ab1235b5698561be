using UnityEngine;

namespace WeltaLin.ServerModels {
/// <summary>
/// Scriptable object class of Server Player Profile.
/// </summary>
[System.Serializable]
public class PlayerProfile : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ServerModels.PlayerProfile _playerProfile;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ServerModels.PlayerProfile playerProfile {
    // The setter keeps the reference as passed.
    set { _playerProfile = value;}
    get { return _playerProfile; }
  }
}}
