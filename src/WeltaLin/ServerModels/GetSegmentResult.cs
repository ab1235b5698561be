using UnityEngine;

namespace WeltaLin.ServerModels {
/// <summary>
/// Scriptable object class of Server Get Segment Result.
/// </summary>
[System.Serializable]
public class GetSegmentResult : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ServerModels.GetSegmentResult _getSegmentResult;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ServerModels.GetSegmentResult getSegmentResult {
    // The setter keeps the reference as passed.
    set { _getSegmentResult = value;}
    get { return _getSegmentResult; }
  }
}}
