using UnityEngine;

namespace WeltaLin.ClientModels {
/// <summary>
/// Scriptable object class of Client Title News Item.
/// </summary>
[System.Serializable]
public class TitleNewsItem : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ClientModels.TitleNewsItem _titleNewsItem;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ClientModels.TitleNewsItem titleNewsItem {
    // The setter keeps the reference as passed.
    set { _titleNewsItem = value;}
    get { return _titleNewsItem; }
  }
}}
