using UnityEngine;

namespace WeltaLin.ClientModels {
/// <summary>
/// Scriptable object class of Client Get Segment Result.
/// </summary>
[System.Serializable]
public class GetSegmentResult : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.ClientModels.GetSegmentResult _getSegmentResult;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.ClientModels.GetSegmentResult getSegmentResult {
    // The setter keeps the reference as passed.
    set { _getSegmentResult = value;}
    get { return _getSegmentResult; }
  }
}}
