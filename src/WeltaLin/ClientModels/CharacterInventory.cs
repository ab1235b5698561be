using UnityEngine;

namespace WeltaLin.ClientModels {
/// <summary>
/// Scriptable object class of Character Inventory.
/// </summary>
[System.Serializable]
public class CharacterInventory : ScriptableObject {
  /// <summary>
  /// Runtime-only; not saved with the asset.
  /// </summary>
  PlayFab.ClientModels.CharacterInventory _characterInventory;

  /// <summary>
  /// Plain pass-through, so null can be stored.
  /// </summary>
  public PlayFab.ClientModels.CharacterInventory characterInventory {
    set { _characterInventory = value;}
    get { return _characterInventory; }
  }
}}
