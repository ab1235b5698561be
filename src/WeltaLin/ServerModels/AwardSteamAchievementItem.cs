using UnityEngine;

namespace WeltaLin.ServerModels {
/// <summary>
/// Scriptable object class of Award Steam Achievement Item.
/// </summary>
[System.Serializable]
public class AwardSteamAchievementItem : ScriptableObject {
  /// <summary>
  /// Runtime-only; not saved with the asset.
  /// </summary>
  PlayFab.ServerModels.AwardSteamAchievementItem _awardSteamAchievementItem;

  /// <summary>
  /// Plain pass-through, so null can be stored and read back.
  /// </summary>
  public PlayFab.ServerModels.AwardSteamAchievementItem awardSteamAchievementItem {
    set { _awardSteamAchievementItem = value;}
    get { return _awardSteamAchievementItem; }
  }
}}
