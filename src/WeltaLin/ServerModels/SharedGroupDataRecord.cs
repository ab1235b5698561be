using UnityEngine;

namespace WeltaLin.ServerModels {
/// <summary>
/// Scriptable object class of Server Shared Group Data Record.
/// </summary>
[System.Serializable]
public class SharedGroupDataRecord : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ServerModels.SharedGroupDataRecord _sharedGroupDataRecord;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ServerModels.SharedGroupDataRecord sharedGroupDataRecord {
    // The setter keeps the reference as passed.
    set { _sharedGroupDataRecord = value;}
    get { return _sharedGroupDataRecord; }
  }
}}
