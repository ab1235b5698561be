using UnityEngine;

namespace WeltaLin.ServerModels {
/// <summary>
/// Scriptable object class of Server Update Ban Request.
/// </summary>
[System.Serializable]
public class UpdateBanRequest : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ServerModels.UpdateBanRequest _updateBanRequest;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ServerModels.UpdateBanRequest updateBanRequest {
    // The setter keeps the reference as passed.
    set { _updateBanRequest = value;}
    get { return _updateBanRequest; }
  }
}}
