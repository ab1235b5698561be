using UnityEngine;

namespace WeltaLin.AdminModels {
/// <summary>
/// Scriptable object class of Admin Granted Item Instance.
/// </summary>
[System.Serializable]
public class GrantedItemInstance : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.AdminModels.GrantedItemInstance _grantedItemInstance;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.AdminModels.GrantedItemInstance grantedItemInstance {
    // The setter keeps the reference as passed.
    set { _grantedItemInstance = value;}
    get { return _grantedItemInstance; }
  }
}}
