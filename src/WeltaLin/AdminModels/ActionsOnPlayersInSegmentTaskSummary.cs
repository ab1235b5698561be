using UnityEngine;

namespace WeltaLin.AdminModels {
/// <summary>
/// Scriptable object class of Actions ON Players In Segment Task Summary.
/// Information about the results of a player segment action.
/// </summary>
[System.Serializable]
public class ActionsOnPlayersInSegmentTaskSummary : ScriptableObject {
  /// <summary>
  /// Private and not marked serializable, so Unity does not save this field with the asset; it
  /// lives only in memory.
  /// </summary>
  PlayFab.AdminModels.ActionsOnPlayersInSegmentTaskSummary _actionsOnPlayersInSegmentTaskSummary;

  /// <summary>
  /// Information about the results of a player segment action.
  /// </summary>
  public PlayFab.AdminModels.ActionsOnPlayersInSegmentTaskSummary actionsOnPlayersInSegmentTaskSummary {
    // Stores the reference as given, without validation or null checks.
    set { _actionsOnPlayersInSegmentTaskSummary = value;}
    get { return _actionsOnPlayersInSegmentTaskSummary; }
  }
}}
