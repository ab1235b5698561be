using UnityEngine;

namespace WeltaLin.ServerModels {
/// <summary>
/// Scriptable object class of Ad Campaign Attribution.
/// Attribution information for the source of an install for the client.
/// </summary>
[System.Serializable]
public class AdCampaignAttribution : ScriptableObject {
  /// <summary>
  /// Runtime-only reference; Unity does not serialize this private field.
  /// </summary>
  PlayFab.ServerModels.AdCampaignAttribution _adCampaignAttribution;

  /// <summary>
  /// Attribution information for the source of an install for the client.
  /// </summary>
  public PlayFab.ServerModels.AdCampaignAttribution adCampaignAttribution {
    // The setter keeps the reference as passed.
    set { _adCampaignAttribution = value;}
    get { return _adCampaignAttribution; }
  }
}}
