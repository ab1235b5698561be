using UnityEngine;

namespace WeltaLin.ServerModels {
/// <summary>
/// Scriptable object class of Server Title News Item.
/// </summary>
[System.Serializable]
public class TitleNewsItem : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ServerModels.TitleNewsItem _titleNewsItem;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ServerModels.TitleNewsItem titleNewsItem {
    // The setter keeps the reference as passed.
    set { _titleNewsItem = value;}
    get { return _titleNewsItem; }
  }
}}
