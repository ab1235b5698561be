using UnityEngine;

namespace WeltaLin.ClientModels {
/// <summary>
/// Scriptable object class of Client User Data Record.
/// </summary>
[System.Serializable]
public class UserDataRecord : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ClientModels.UserDataRecord _userDataRecord;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ClientModels.UserDataRecord userDataRecord {
    // The setter keeps the reference as passed.
    set { _userDataRecord = value;}
    get { return _userDataRecord; }
  }
}}
