using UnityEngine;

namespace WeltaLin.ServerModels {
/// <summary>
/// Scriptable object class of Server Push Notification Platform.
/// </summary>
[System.Serializable]
public class PushNotificationPlatform : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ServerModels.PushNotificationPlatform _pushNotificationPlatform;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ServerModels.PushNotificationPlatform pushNotificationPlatform {
    // The setter keeps the reference as passed.
    set { _pushNotificationPlatform = value;}
    get { return _pushNotificationPlatform; }
  }
}}
