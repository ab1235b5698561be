using UnityEngine;

namespace WeltaLin.ClientModels {
/// <summary>
/// Scriptable object class of Client Item Purchase Request.
/// </summary>
[System.Serializable]
public class ItemPurchaseRequest : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ClientModels.ItemPurchaseRequest _itemPurchaseRequest;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ClientModels.ItemPurchaseRequest itemPurchaseRequest {
    // The setter keeps the reference as passed.
    set { _itemPurchaseRequest = value;}
    get { return _itemPurchaseRequest; }
  }
}}
