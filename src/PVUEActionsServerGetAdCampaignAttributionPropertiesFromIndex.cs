/*
 * Picks one wrapped ad campaign attribution out of a PlayMaker array by index and copies its
 * network name, campaign ID and attribution time into string outputs. It also stores the chosen
 * wrapper itself in an object variable, so later actions can reuse the selected entry. Everything
 * happens synchronously in OnEnter, without a server call.
 */
using HutongGames.PlayMaker;
using WeltaLin.ServerModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Ad Campaign Attribution Info using the given index.")]
    public class PVUEActionsServerGetAdCampaignAttributionPropertiesFromIndex : FsmStateAction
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
            // index is zero-based and must lie within the array: with three entries, index 2 reads
            // the last one and index 3 makes the array access throw. The element must also be an
            // AdCampaignAttribution, or the as-cast yields null.
            AdCampaignAttribution adCampaignAttributionLocal = (adCampaignAttributions.Values[index.Value] as AdCampaignAttribution);
            PlayFab.ServerModels.AdCampaignAttribution field = adCampaignAttributionLocal.adCampaignAttribution;

            platform.Value = field.Platform;
            campaignID.Value = field.CampaignId;
            attributeAt.Value = field.AttributedAt.ToString();

            // This assigns the same wrapper instance, not a copy, so any action that reads
            // storeAdCampaignAttributions sees exactly the entry chosen here.
            storeAdCampaignAttributions.Value = adCampaignAttributionLocal;

            /* Send to log if debug is turned on. */
            if (log) Debug.Log("PVUELog - Getting Ad Campaign Attribution Properties was successful!");

            // Finish runs only after all outputs and the stored wrapper are set.
            Finish();
        }
    }
}
