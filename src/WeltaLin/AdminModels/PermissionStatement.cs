using UnityEngine;

namespace WeltaLin.AdminModels {
/// <summary>
/// Scriptable object class of Admin Permission Statement.
/// </summary>
[System.Serializable]
public class PermissionStatement : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.AdminModels.PermissionStatement _permissionStatement;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.AdminModels.PermissionStatement permissionStatement {
    // The setter keeps the reference as passed.
    set { _permissionStatement = value;}
    get { return _permissionStatement; }
  }
}}
