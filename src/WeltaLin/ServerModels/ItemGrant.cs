using UnityEngine;

namespace WeltaLin.ServerModels {
/// <summary>
/// Scriptable object class of Server Item Grant.
/// </summary>
[System.Serializable]
public class ItemGrant : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ServerModels.ItemGrant _itemGrant;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ServerModels.ItemGrant itemGrant {
    // The setter keeps the reference as passed.
    set { _itemGrant = value;}
    get { return _itemGrant; }
  }
}}
