using UnityEngine;

namespace WeltaLin.AdminModels {
/// <summary>
/// Scriptable object class of Admin Region.
/// </summary>
[System.Serializable]
public class Region : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.AdminModels.Region _region;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.AdminModels.Region region {
    // The setter keeps the reference as passed.
    set { _region = value;}
    get { return _region; }
  }
}}
