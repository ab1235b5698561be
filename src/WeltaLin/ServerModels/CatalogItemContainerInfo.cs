using UnityEngine;

namespace WeltaLin.ServerModels {
/// <summary>
/// Scriptable object class of Catalog Item Container Info.
/// Describes the container details for a container catalog item.
/// </summary>
[System.Serializable]
public class CatalogItemContainerInfo : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this private field.
  /// </summary>
  PlayFab.ServerModels.CatalogItemContainerInfo _catalogItemContainerInfo;

  /// <summary>
  /// Describes the container details for a container catalog item.
  /// </summary>
  public PlayFab.ServerModels.CatalogItemContainerInfo catalogItemContainerInfo {
    // The setter keeps the reference as passed, null included.
    set { _catalogItemContainerInfo = value;}
    get { return _catalogItemContainerInfo; }
  }
}}
