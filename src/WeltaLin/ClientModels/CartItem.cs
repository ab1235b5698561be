using UnityEngine;

namespace WeltaLin.ClientModels {
/// <summary>
/// Scriptable object class of Cart Item.
/// A purchasable item from the item catalog.
/// </summary>
[System.Serializable]
public class CartItem : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize it.
  /// </summary>
  PlayFab.ClientModels.CartItem _cartItem;

  /// <summary>
  /// A purchasable item from the item catalog.
  /// </summary>
  public PlayFab.ClientModels.CartItem cartItem {
    // The setter keeps the reference as passed.
    set { _cartItem = value;}
    get { return _cartItem; }
  }
}}
