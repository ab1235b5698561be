using UnityEngine;

namespace WeltaLin.ServerModels {
/// <summary>
/// Scriptable object class of Server User Account Info.
/// </summary>
[System.Serializable]
public class UserAccountInfo : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ServerModels.UserAccountInfo _userAccountInfo;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ServerModels.UserAccountInfo userAccountInfo {
    // The setter keeps the reference as passed.
    set { _userAccountInfo = value;}
    get { return _userAccountInfo; }
  }
}}
