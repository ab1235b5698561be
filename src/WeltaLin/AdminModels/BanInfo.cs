using UnityEngine;

namespace WeltaLin.AdminModels {
/// <summary>
/// Scriptable object class of Ban Info.
/// </summary>
[System.Serializable]
public class BanInfo : ScriptableObject {
  /// <summary>
  /// Runtime-only; not saved.
  /// </summary>
  PlayFab.AdminModels.BanInfo _banInfo;

  public PlayFab.AdminModels.BanInfo banInfo {
    set { _banInfo = value;}
    get { return _banInfo; }
  }
}}
