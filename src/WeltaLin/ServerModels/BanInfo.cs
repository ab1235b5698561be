using UnityEngine;

namespace WeltaLin.ServerModels {
/// <summary>
/// Scriptable object class of Ban Info.
/// </summary>
[System.Serializable]
public class BanInfo : ScriptableObject {
  /// <summary>
  /// Runtime-only; not saved.
  /// </summary>
  PlayFab.ServerModels.BanInfo _banInfo;

  public PlayFab.ServerModels.BanInfo banInfo {
    set { _banInfo = value;}
    get { return _banInfo; }
  }
}}
