using UnityEngine;

namespace WeltaLin.AdminModels {
/// <summary>
/// Scriptable object class of Admin Get Segment Result.
/// </summary>
[System.Serializable]
public class GetSegmentResult : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this field.
  /// </summary>
  PlayFab.AdminModels.GetSegmentResult _getSegmentResult;

  /// <summary>
  /// The wrapped PlayFab model.
  /// </summary>
  public PlayFab.AdminModels.GetSegmentResult getSegmentResult {
    // The setter keeps the reference as passed.
    set { _getSegmentResult = value;}
    get { return _getSegmentResult; }
  }
}}
