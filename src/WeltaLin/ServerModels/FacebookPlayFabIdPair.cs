using UnityEngine;

namespace WeltaLin.ServerModels {
/// <summary>
/// Scriptable object class of Server Facebook Play Fab Id Pair.
/// </summary>
[System.Serializable]
public class FacebookPlayFabIdPair : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ServerModels.FacebookPlayFabIdPair _facebookPlayFabIdPair;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ServerModels.FacebookPlayFabIdPair facebookPlayFabIdPair {
    // The setter keeps the reference as passed.
    set { _facebookPlayFabIdPair = value;}
    get { return _facebookPlayFabIdPair; }
  }
}}
