using UnityEngine;

namespace WeltaLin.AdminModels {
/// <summary>
/// Scriptable object class of Admin User Account Info.
/// </summary>
[System.Serializable]
public class UserAccountInfo : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.AdminModels.UserAccountInfo _userAccountInfo;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.AdminModels.UserAccountInfo userAccountInfo {
    // The setter keeps the reference as passed.
    set { _userAccountInfo = value;}
    get { return _userAccountInfo; }
  }
}}
