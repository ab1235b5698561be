using UnityEngine;

namespace WeltaLin.ServerModels {
/// <summary>
/// Scriptable object class of Server Steam Play Fab Id Pair.
/// </summary>
[System.Serializable]
public class SteamPlayFabIdPair : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ServerModels.SteamPlayFabIdPair _steamPlayFabIdPair;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ServerModels.SteamPlayFabIdPair steamPlayFabIdPair {
    // The setter keeps the reference as passed.
    set { _steamPlayFabIdPair = value;}
    get { return _steamPlayFabIdPair; }
  }
}}
