using UnityEngine;

namespace WeltaLin.ClientModels {
/// <summary>
/// Scriptable object class of Client Get Player Combined Info Result Payload.
/// </summary>
[System.Serializable]
public class GetPlayerCombinedInfoResultPayload : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ClientModels.GetPlayerCombinedInfoResultPayload _getPlayerCombinedInfoResultPayload;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ClientModels.GetPlayerCombinedInfoResultPayload getPlayerCombinedInfoResultPayload {
    // The setter keeps the reference as passed.
    set { _getPlayerCombinedInfoResultPayload = value;}
    get { return _getPlayerCombinedInfoResultPayload; }
  }
}}
