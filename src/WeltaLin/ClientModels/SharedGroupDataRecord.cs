using UnityEngine;

namespace WeltaLin.ClientModels {
/// <summary>
/// Scriptable object class of Client Shared Group Data Record.
/// </summary>
[System.Serializable]
public class SharedGroupDataRecord : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ClientModels.SharedGroupDataRecord _sharedGroupDataRecord;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ClientModels.SharedGroupDataRecord sharedGroupDataRecord {
    // The setter keeps the reference as passed.
    set { _sharedGroupDataRecord = value;}
    get { return _sharedGroupDataRecord; }
  }
}}
