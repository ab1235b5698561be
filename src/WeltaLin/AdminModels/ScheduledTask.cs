using UnityEngine;

namespace WeltaLin.AdminModels {
/// <summary>
/// Scriptable object class of Admin Scheduled Task.
/// </summary>
[System.Serializable]
public class ScheduledTask : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.AdminModels.ScheduledTask _scheduledTask;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.AdminModels.ScheduledTask scheduledTask {
    // The setter keeps the reference as passed.
    set { _scheduledTask = value;}
    get { return _scheduledTask; }
  }
}}
