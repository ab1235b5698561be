using UnityEngine;

namespace WeltaLin.AdminModels {
/// <summary>
/// Scriptable object class of Admin User Data Record.
/// </summary>
[System.Serializable]
public class UserDataRecord : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.AdminModels.UserDataRecord _userDataRecord;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.AdminModels.UserDataRecord userDataRecord {
    // The setter keeps the reference as passed.
    set { _userDataRecord = value;}
    get { return _userDataRecord; }
  }
}}
