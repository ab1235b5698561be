using UnityEngine;

namespace WeltaLin.ClientModels {
/// <summary>
/// Scriptable object class of Client Store Item.
/// </summary>
[System.Serializable]
public class StoreItem : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ClientModels.StoreItem _storeItem;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ClientModels.StoreItem storeItem {
    // The setter keeps the reference as passed.
    set { _storeItem = value;}
    get { return _storeItem; }
  }
}}
