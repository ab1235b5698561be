using UnityEngine;

namespace WeltaLin.ClientModels {
/// <summary>
/// Scriptable object class of Client Friend Info.
/// </summary>
[System.Serializable]
public class FriendInfo : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ClientModels.FriendInfo _friendInfo;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ClientModels.FriendInfo friendInfo {
    // The setter keeps the reference as passed.
    set { _friendInfo = value;}
    get { return _friendInfo; }
  }
}}
