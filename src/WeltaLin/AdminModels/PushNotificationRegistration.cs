using UnityEngine;

namespace WeltaLin.AdminModels {
/// <summary>
/// Scriptable object class of Admin Push Notification Registration.
/// </summary>
[System.Serializable]
public class PushNotificationRegistration : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.AdminModels.PushNotificationRegistration _pushNotificationRegistration;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.AdminModels.PushNotificationRegistration pushNotificationRegistration {
    // The setter keeps the reference as passed.
    set { _pushNotificationRegistration = value;}
    get { return _pushNotificationRegistration; }
  }
}}
