using UnityEngine;

namespace WeltaLin.ServerModels {
/// <summary>
/// Scriptable object class of Character Inventory.
/// </summary>
[System.Serializable]
public class CharacterInventory : ScriptableObject {
  /// <summary>
  /// Runtime-only; not saved with the asset.
  /// </summary>
  PlayFab.ServerModels.CharacterInventory _characterInventory;

  /// <summary>
  /// Plain pass-through, so null can be stored.
  /// </summary>
  public PlayFab.ServerModels.CharacterInventory characterInventory {
    set { _characterInventory = value;}
    get { return _characterInventory; }
  }
}}
