using UnityEngine;

namespace WeltaLin.ServerModels {
/// <summary>
/// Scriptable object class of Server Get Player Combined Info Result Payload.
/// </summary>
[System.Serializable]
public class GetPlayerCombinedInfoResultPayload : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ServerModels.GetPlayerCombinedInfoResultPayload _getPlayerCombinedInfoResultPayload;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ServerModels.GetPlayerCombinedInfoResultPayload getPlayerCombinedInfoResultPayload {
    // The setter keeps the reference as passed.
    set { _getPlayerCombinedInfoResultPayload = value;}
    get { return _getPlayerCombinedInfoResultPayload; }
  }
}}
