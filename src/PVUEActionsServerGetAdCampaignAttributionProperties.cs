/*
 * Reads one wrapped ad campaign attribution from a PlayMaker object variable and copies its
 * network name, campaign ID and attribution time into three string outputs. All of the work runs
 * synchronously in OnEnter, without a server call, and the action finishes in the same frame.
 */
using HutongGames.PlayMaker;
using WeltaLin.ServerModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Ad Campaign Attribution properties.")]
    public class PVUEActionsServerGetAdCampaignAttributionProperties : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [UIHint(UIHint.Variable)]
        [Tooltip("Array of Ad Campaign Attributions.")]
        [ObjectType(typeof(AdCampaignAttribution))]
        public FsmObject adCampaignAttribution;

        [ActionSection("Response Properties")]
        [Tooltip("Attribution network name. (Read Only)")]
        public FsmString platform;

        [Tooltip("Attribution campaign identifier. (Read Only)")]
        public FsmString campaignID;

        [Tooltip("UTC time stamp of attribution. (Read Only)")]
        public FsmString attributeAt;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // The variable must hold an AdCampaignAttribution wrapper; for any other object the
            // as-cast yields null, and the next line then dereferences it before any output is
            // written.
            AdCampaignAttribution adCampaignAttributionLocal = (adCampaignAttribution.Value as AdCampaignAttribution);
            PlayFab.ServerModels.AdCampaignAttribution field = adCampaignAttributionLocal.adCampaignAttribution;

            platform.Value = field.Platform;
            campaignID.Value = field.CampaignId;
            // The timestamp is turned into text by its own ToString, so the string follows the
            // current culture's date format rather than a fixed pattern.
            attributeAt.Value = field.AttributedAt.ToString();

            /* Send to log if debug is turned on. */
            if (log) Debug.Log("PVUELog - Getting Ad Campaign Attribution Properties was successful! (Server)");

            // Finish marks the action done so the state can take its FINISHED transition.
            Finish();
        }
    }
}
