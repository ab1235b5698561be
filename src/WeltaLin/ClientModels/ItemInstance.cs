using UnityEngine;

namespace WeltaLin.ClientModels {
/// <summary>
/// Scriptable object class of Client Item Instance.
/// </summary>
[System.Serializable]
public class ItemInstance : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ClientModels.ItemInstance _itemInstance;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ClientModels.ItemInstance itemInstance {
    // The setter keeps the reference as passed.
    set { _itemInstance = value;}
    get { return _itemInstance; }
  }
}}
