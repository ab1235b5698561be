using UnityEngine;

namespace WeltaLin.ServerModels {
/// <summary>
/// Scriptable object class of Ban Request.
/// </summary>
[System.Serializable]
public class BanRequest : ScriptableObject {
  /// <summary>
  /// Runtime-only; not saved with the asset.
  /// </summary>
  PlayFab.ServerModels.BanRequest _banRequest;

  public PlayFab.ServerModels.BanRequest banRequest {
    set { _banRequest = value;}
    get { return _banRequest; }
  }
}}
