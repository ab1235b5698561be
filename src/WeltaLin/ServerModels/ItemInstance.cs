using UnityEngine;

namespace WeltaLin.ServerModels {
/// <summary>
/// Scriptable object class of Server Item Instance.
/// </summary>
[System.Serializable]
public class ItemInstance : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ServerModels.ItemInstance _itemInstance;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ServerModels.ItemInstance itemInstance {
    // The setter keeps the reference as passed.
    set { _itemInstance = value;}
    get { return _itemInstance; }
  }
}}
