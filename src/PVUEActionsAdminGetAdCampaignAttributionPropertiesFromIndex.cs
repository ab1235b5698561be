/*
 * Reads one attribution entry out of a PlayMaker array and copies its fields into separate FSM
 * variables, with no network call. Each element is a WeltaLin.AdminModels.AdCampaignAttribution
 * whose adCampaignAttribution field holds the PlayFab model. The action unwraps that model and
 * copies out the platform, campaign ID and timestamp. It also stores the wrapper itself and
 * finishes in the same frame it starts.
 */
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Ad Campaign Attribution Info using the given index.")]
    public class PVUEActionsAdminGetAdCampaignAttributionPropertiesFromIndex : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [UIHint(UIHint.Variable)]
        [Tooltip("Array of Ad Campaign Attributions.")]
        [ArrayEditor(typeof(AdCampaignAttribution))]
        public FsmArray adCampaignAttributions;
        [Tooltip("The index of the value in the array.")]
        public FsmInt index;

        [ActionSection("Response Properties")]
        [Tooltip("Attribution network name. (Read Only)")]
        public FsmString platform;
        [Tooltip("Attribution campaign identifier. (Read Only)")]
        public FsmString campaignID;
        [Tooltip("UTC time stamp of attribution. (Read Only)")]
        public FsmString attributeAt;
        [UIHint(UIHint.Variable)]
        [Tooltip("Store the current Player Profile.")]
        [ObjectType(typeof(AdCampaignAttribution))]
        public FsmObject storeAdCampaignAttributions;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // index is a zero-based position, so an index of 2 reads the third element of
            // adCampaignAttributions.
            AdCampaignAttribution adCampaignAttributionsResult = adCampaignAttributions.Values[index.Value] as AdCampaignAttribution;

            // The PlayFab fields live inside the wrapper, so every output below is read from this
            // inner object.
            PlayFab.AdminModels.AdCampaignAttribution result = adCampaignAttributionsResult.adCampaignAttribution;

            platform.Value = result.Platform;
            campaignID.Value = result.CampaignId;
            // The timestamp is turned into text with a parameterless ToString, so the string
            // carries no fixed format.
            attributeAt.Value = result.AttributedAt.ToString();
            // The wrapper, not the inner PlayFab model, goes into storeAdCampaignAttributions; the
            // cast to UnityEngine.Object is what lets it fit the FsmObject slot.
            storeAdCampaignAttributions.Value = adCampaignAttributionsResult as Object;

            if (log) Debug.Log("PVUELog - Getting Ad Campaign Attribution Properties was successful! (Admin)");
            Finish();
        }
    }
}
