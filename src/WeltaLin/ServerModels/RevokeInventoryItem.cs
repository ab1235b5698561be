using UnityEngine;

namespace WeltaLin.ServerModels {
/// <summary>
/// Scriptable object class of Server Revoke Inventory Item.
/// </summary>
[System.Serializable]
public class RevokeInventoryItem : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ServerModels.RevokeInventoryItem _revokeInventoryItem;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ServerModels.RevokeInventoryItem revokeInventoryItem {
    // The setter keeps the reference as passed.
    set { _revokeInventoryItem = value;}
    get { return _revokeInventoryItem; }
  }
}}
