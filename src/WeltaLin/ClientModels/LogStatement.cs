using UnityEngine;

namespace WeltaLin.ClientModels {
/// <summary>
/// Scriptable object class of Client Log Statement.
/// </summary>
[System.Serializable]
public class LogStatement : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ClientModels.LogStatement _logStatement;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ClientModels.LogStatement logStatement {
    // The setter keeps the reference as passed.
    set { _logStatement = value;}
    get { return _logStatement; }
  }
}}
