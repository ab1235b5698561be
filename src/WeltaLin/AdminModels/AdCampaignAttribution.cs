using UnityEngine;

namespace WeltaLin.AdminModels {
/// <summary>
/// Scriptable object class of Ad Campaign Attribution.
/// Attribution information for the source of an install for the client.
/// </summary>
[System.Serializable]
public class AdCampaignAttribution : ScriptableObject {
  /// <summary>
  /// Not serialized by Unity because it is private without SerializeField; it holds a value only at
  /// runtime.
  /// </summary>
  PlayFab.AdminModels.AdCampaignAttribution _adCampaignAttribution;

  /// <summary>
  /// Attribution information for the source of an install for the client.
  /// </summary>
  public PlayFab.AdminModels.AdCampaignAttribution adCampaignAttribution {
    // The setter keeps the reference as passed.
    set { _adCampaignAttribution = value;}
    get { return _adCampaignAttribution; }
  }
}}
