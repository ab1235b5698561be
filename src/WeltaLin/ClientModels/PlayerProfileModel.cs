using UnityEngine;

namespace WeltaLin.ClientModels {
/// <summary>
/// Scriptable object class of Client Player Profile Model.
/// </summary>
[System.Serializable]
public class PlayerProfileModel : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ClientModels.PlayerProfileModel _playerProfileModel;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ClientModels.PlayerProfileModel playerProfileModel {
    // The setter keeps the reference as passed.
    set { _playerProfileModel = value;}
    get { return _playerProfileModel; }
  }
}}
