using UnityEngine;

namespace WeltaLin.AdminModels {
/// <summary>
/// Scriptable object class of Admin Get Server Build Info Result.
/// </summary>
[System.Serializable]
public class GetServerBuildInfoResult : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.AdminModels.GetServerBuildInfoResult _getServerBuildInfoResult;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.AdminModels.GetServerBuildInfoResult getServerBuildInfoResult {
    // The setter keeps the reference as passed.
    set { _getServerBuildInfoResult = value;}
    get { return _getServerBuildInfoResult; }
  }
}}
