using UnityEngine;

namespace WeltaLin.ServerModels {
/// <summary>
/// Scriptable object class of Server Push Notification Package.
/// </summary>
[System.Serializable]
public class PushNotificationPackage : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ServerModels.PushNotificationPackage _pushNotificationPackage;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ServerModels.PushNotificationPackage pushNotificationPackage {
    // The setter keeps the reference as passed.
    set { _pushNotificationPackage = value;}
    get { return _pushNotificationPackage; }
  }
}}
