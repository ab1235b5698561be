using UnityEngine;

namespace WeltaLin.ServerModels {
/// <summary>
/// Scriptable object class of Server Friend Info.
/// </summary>
[System.Serializable]
public class FriendInfo : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ServerModels.FriendInfo _friendInfo;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ServerModels.FriendInfo friendInfo {
    // The setter keeps the reference as passed.
    set { _friendInfo = value;}
    get { return _friendInfo; }
  }
}}
