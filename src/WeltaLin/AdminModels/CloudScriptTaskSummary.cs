using UnityEngine;

namespace WeltaLin.AdminModels {
/// <summary>
/// Scriptable object class of Admin Cloud Script Task Summary.
/// </summary>
[System.Serializable]
public class CloudScriptTaskSummary : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.AdminModels.CloudScriptTaskSummary _cloudScriptTaskSummary;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.AdminModels.CloudScriptTaskSummary cloudScriptTaskSummary {
    // The setter keeps the reference as passed.
    set { _cloudScriptTaskSummary = value;}
    get { return _cloudScriptTaskSummary; }
  }
}}
