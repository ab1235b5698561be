/*
 * Converts inspector entries into PlayFab update-ban request models, each wrapped in a
 * ScriptableObject, and stores them in an FSM array. OnEnter keeps the input order, so output i is
 * entry i. Most fields are copied as text; the expiry is parsed into a date, and the two flags are
 * copied as they are.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using System;
using System.Collections.Generic;
using WeltaLin.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Sets the Update Ban Request properties and stores it.")]
    public class PVUEActionsServerSetUpdateBanRequestProperties : FsmStateAction
    {
        //Request Properties
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("List of ban requests to be applied. Maximum 100.")]
        public PVUEActionsServerSetUpdateBanRequestProperties.UpdateBanRequests[] bans;

        //Response Properties
        [ActionSection("Response Properties")]
        [Tooltip("Result of update ban requests to be applied.")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(UpdateBanRequest), "", 0, 0, 65536)]
        public FsmArray banResults;

        // Misc Properties
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // One wrapper per entry; an empty bans array yields an empty result.
            UpdateBanRequest[] updateBanRequests = new UpdateBanRequest[bans.Length];

            for (int i = 0; i < bans.Length; i++)
            {
                updateBanRequests[i] = ScriptableObject.CreateInstance<UpdateBanRequest>();
                updateBanRequests[i].updateBanRequest = new global::PlayFab.ServerModels.UpdateBanRequest();
                updateBanRequests[i].updateBanRequest.BanId = bans[i].banID.Value;
                // A null or empty expiry gives a null date. Any other text is parsed by
                // Convert.ToDateTime using the current culture, and text that cannot be parsed
                // throws FormatException.
                updateBanRequests[i].updateBanRequest.Expires = string.IsNullOrEmpty(bans[i].expires.Value) ? (DateTime?)null : (DateTime?)Convert.ToDateTime(bans[i].expires.Value);
                updateBanRequests[i].updateBanRequest.IPAddress = bans[i].IPAddress.Value;
                updateBanRequests[i].updateBanRequest.MACAddress = bans[i].MACAddress.Value;
                // Copied as given; the 140-character limit in the tooltip is not checked here.
                updateBanRequests[i].updateBanRequest.Reason = bans[i].reason.Value;
                // These fields are plain bools, so every request always carries a true or false
                // value for Permanent and Active.
                updateBanRequests[i].updateBanRequest.Permanent = bans[i].permanent;
                updateBanRequests[i].updateBanRequest.Active = bans[i].active;
            }

            // Replaces the FSM array with this run's requests.
            banResults.Values = updateBanRequests;
            Finish();
        }

        /// <summary>
        /// Serializable so the inspector can show and save the bans array.
        /// </summary>
        [System.Serializable]
        public class UpdateBanRequests
        {
            [RequiredField]
            [Tooltip("The id of the ban to be updated.")]
            public FsmString banID;
            [Tooltip("The updated reason for the ban to be updated. Maximum 140 characters. Null for no change.")]
            public FsmString reason;
            /// <summary>
            /// Text that is parsed into a date in OnEnter; leave it blank to send no expiry.
            /// </summary>
            [Tooltip("The updated expiration date for the ban. Null for no change.")]
            public FsmString expires;
            [Tooltip("IP address to be banned. May affect multiple players.")]
            public FsmString IPAddress;
            [Tooltip("MAC address to be banned. May affect multiple players.")]
            public FsmString MACAddress;
            [Tooltip("Whether to make this ban permanent. Set to true to make this ban permanent. This will not modify Active state.")]
            public bool permanent;
            [Tooltip("The updated active state for the ban. Null for no change.")]
            public bool active;
        }
    }
}
