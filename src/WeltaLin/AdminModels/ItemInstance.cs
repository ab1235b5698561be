using UnityEngine;

namespace WeltaLin.AdminModels {
/// <summary>
/// Scriptable object class of Admin Item Instance.
/// </summary>
[System.Serializable]
public class ItemInstance : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.AdminModels.ItemInstance _itemInstance;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.AdminModels.ItemInstance itemInstance {
    // The setter keeps the reference as passed.
    set { _itemInstance = value;}
    get { return _itemInstance; }
  }
}}
