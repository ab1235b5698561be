using UnityEngine;

namespace WeltaLin.AdminModels {
/// <summary>
/// Scriptable object class of Admin Update Ban Request.
/// </summary>
[System.Serializable]
public class UpdateBanRequest : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.AdminModels.UpdateBanRequest _updateBanRequest;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.AdminModels.UpdateBanRequest updateBanRequest {
    // The setter keeps the reference as passed.
    set { _updateBanRequest = value;}
    get { return _updateBanRequest; }
  }
}}
