using UnityEngine;

namespace WeltaLin.AdminModels {
/// <summary>
/// Scriptable object class of Ban Request.
/// </summary>
[System.Serializable]
public class BanRequest : ScriptableObject {
  /// <summary>
  /// Runtime-only; not saved with the asset.
  /// </summary>
  PlayFab.AdminModels.BanRequest _banRequest;

  public PlayFab.AdminModels.BanRequest banRequest {
    set { _banRequest = value;}
    get { return _banRequest; }
  }
}}
