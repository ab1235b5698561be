using UnityEngine;

namespace WeltaLin.AdminModels {
/// <summary>
/// Scriptable object class of Admin Random Result Table Listing.
/// </summary>
[System.Serializable]
public class RandomResultTableListing : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.AdminModels.RandomResultTableListing _randomResultTableListing;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.AdminModels.RandomResultTableListing randomResultTableListing {
    // The setter keeps the reference as passed.
    set { _randomResultTableListing = value;}
    get { return _randomResultTableListing; }
  }
}}
