using UnityEngine;

namespace WeltaLin.AdminModels {
/// <summary>
/// Scriptable object class of Admin Task Instance Basic Summary.
/// </summary>
[System.Serializable]
public class TaskInstanceBasicSummary : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.AdminModels.TaskInstanceBasicSummary _taskInstanceBasicSummary;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.AdminModels.TaskInstanceBasicSummary taskInstanceBasicSummary {
    // The setter keeps the reference as passed.
    set { _taskInstanceBasicSummary = value;}
    get { return _taskInstanceBasicSummary; }
  }
}}
