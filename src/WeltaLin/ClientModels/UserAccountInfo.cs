using UnityEngine;

namespace WeltaLin.ClientModels {
/// <summary>
/// Scriptable object class of Client User Account Info.
/// </summary>
[System.Serializable]
public class UserAccountInfo : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ClientModels.UserAccountInfo _userAccountInfo;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ClientModels.UserAccountInfo userAccountInfo {
    // The setter keeps the reference as passed.
    set { _userAccountInfo = value;}
    get { return _userAccountInfo; }
  }
}}
