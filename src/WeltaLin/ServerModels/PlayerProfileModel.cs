using UnityEngine;

namespace WeltaLin.ServerModels {
/// <summary>
/// Scriptable object class of Server Player Profile Model.
/// </summary>
[System.Serializable]
public class PlayerProfileModel : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ServerModels.PlayerProfileModel _playerProfileModel;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ServerModels.PlayerProfileModel playerProfileModel {
    // The setter keeps the reference as passed.
    set { _playerProfileModel = value;}
    get { return _playerProfileModel; }
  }
}}
