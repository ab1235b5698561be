using UnityEngine;

namespace WeltaLin.ClientModels {
/// <summary>
/// Scriptable object class of Catalog Item Consumable Info.
/// Describes the consumable details for a catalog item that is consumable.
/// </summary>
[System.Serializable]
public class CatalogItemConsumableInfo : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this private field.
  /// </summary>
  PlayFab.ClientModels.CatalogItemConsumableInfo _catalogItemConsumableInfo;

  /// <summary>
  /// Describes the consumable details for a catalog item that is consumable.
  /// </summary>
  public PlayFab.ClientModels.CatalogItemConsumableInfo catalogItemConsumableInfo {
    // The setter keeps the reference as passed, null included.
    set { _catalogItemConsumableInfo = value;}
    get { return _catalogItemConsumableInfo; }
  }
}}
