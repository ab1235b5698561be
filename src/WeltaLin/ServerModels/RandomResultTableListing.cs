using UnityEngine;

namespace WeltaLin.ServerModels {
/// <summary>
/// Scriptable object class of Server Random Result Table Listing.
/// </summary>
[System.Serializable]
public class RandomResultTableListing : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ServerModels.RandomResultTableListing _randomResultTableListing;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ServerModels.RandomResultTableListing randomResultTableListing {
    // The setter keeps the reference as passed.
    set { _randomResultTableListing = value;}
    get { return _randomResultTableListing; }
  }
}}
