using UnityEngine;

namespace WeltaLin.ServerModels {
/// <summary>
/// Scriptable object class of Server Granted Item Instance.
/// </summary>
[System.Serializable]
public class GrantedItemInstance : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ServerModels.GrantedItemInstance _grantedItemInstance;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ServerModels.GrantedItemInstance grantedItemInstance {
    // The setter keeps the reference as passed.
    set { _grantedItemInstance = value;}
    get { return _grantedItemInstance; }
  }
}}
