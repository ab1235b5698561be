using UnityEngine;

namespace WeltaLin.ClientModels {
/// <summary>
/// Scriptable object class of Catalog Item.
/// Catalog entries of virtual Items available for purchase.
/// </summary>
[System.Serializable]
public class CatalogItem : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ClientModels.CatalogItem _catalogItem;

  /// <summary>
  /// Catalog entries of virtual Items available for purchase.
  /// </summary>
  public PlayFab.ClientModels.CatalogItem catalogItem {
    // The setter keeps the reference as passed.
    set { _catalogItem = value;}
    get { return _catalogItem; }
  }
}}
