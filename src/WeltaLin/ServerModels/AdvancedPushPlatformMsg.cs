using UnityEngine;

namespace WeltaLin.ServerModels {
/// <summary>
/// Scriptable object class of Advanced Push Platform Msg.
/// Message configuration for a specific target platform.
/// </summary>
[System.Serializable]
public class AdvancedPushPlatformMsg : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this private field.
  /// </summary>
  PlayFab.ServerModels.AdvancedPushPlatformMsg _advancedPushPlatformMsg;

  /// <summary>
  /// Message configuration for a specific target platform.
  /// </summary>
  public PlayFab.ServerModels.AdvancedPushPlatformMsg advancedPushPlatformMsg {
    // The setter keeps the reference as passed.
    set { _advancedPushPlatformMsg = value;}
    get { return _advancedPushPlatformMsg; }
  }
}}
