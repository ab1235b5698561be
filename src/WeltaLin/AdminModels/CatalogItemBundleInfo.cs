using UnityEngine;

namespace WeltaLin.AdminModels {
/// <summary>
/// Scriptable object class of Admin Catalog Item Bundle Info.
/// Describes the bundle details for a bundle catalog item.
/// </summary>
[System.Serializable]
public class CatalogItemBundleInfo : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this private field.
  /// </summary>
  PlayFab.AdminModels.CatalogItemBundleInfo _catalogItemBundleInfo;

  /// <summary>
  /// Describes the bundle details for a bundle catalog item.
  /// </summary>
  public PlayFab.AdminModels.CatalogItemBundleInfo catalogItemBundleInfo {
    // The setter keeps the reference as passed.
    set { _catalogItemBundleInfo = value;}
    get { return _catalogItemBundleInfo; }
  }
}}
