using UnityEngine;

namespace WeltaLin.AdminModels {
/// <summary>
/// Scriptable object class of Admin Player Profile Model.
/// </summary>
[System.Serializable]
public class PlayerProfileModel : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.AdminModels.PlayerProfileModel _playerProfileModel;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.AdminModels.PlayerProfileModel playerProfileModel {
    // The setter keeps the reference as passed.
    set { _playerProfileModel = value;}
    get { return _playerProfileModel; }
  }
}}
