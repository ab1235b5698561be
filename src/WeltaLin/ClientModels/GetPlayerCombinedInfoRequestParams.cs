using UnityEngine;

namespace WeltaLin.ClientModels {
/// <summary>
/// Scriptable object class of Client Get Player Combined Info Request Params.
/// </summary>
[System.Serializable]
public class GetPlayerCombinedInfoRequestParams : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ClientModels.GetPlayerCombinedInfoRequestParams _getPlayerCombinedInfoRequestParams;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ClientModels.GetPlayerCombinedInfoRequestParams getPlayerCombinedInfoRequestParams {
    // The setter keeps the reference as passed.
    set { _getPlayerCombinedInfoRequestParams = value;}
    get { return _getPlayerCombinedInfoRequestParams; }
  }
}}
