using UnityEngine;

namespace WeltaLin.ServerModels {
/// <summary>
/// Scriptable object class of Server Push Notification Registration.
/// </summary>
[System.Serializable]
public class PushNotificationRegistration : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ServerModels.PushNotificationRegistration _pushNotificationRegistration;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ServerModels.PushNotificationRegistration pushNotificationRegistration {
    // The setter keeps the reference as passed.
    set { _pushNotificationRegistration = value;}
    get { return _pushNotificationRegistration; }
  }
}}
