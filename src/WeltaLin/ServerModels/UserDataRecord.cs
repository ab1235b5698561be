using UnityEngine;

namespace WeltaLin.ServerModels {
/// <summary>
/// Scriptable object class of Server User Data Record.
/// </summary>
[System.Serializable]
public class UserDataRecord : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ServerModels.UserDataRecord _userDataRecord;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ServerModels.UserDataRecord userDataRecord {
    // The setter keeps the reference as passed.
    set { _userDataRecord = value;}
    get { return _userDataRecord; }
  }
}}
