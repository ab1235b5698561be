/*
 * Converts inspector ban entries into an array of PlayFab ban request models, each wrapped in a
 * ScriptableObject, and stores them in an FSM array. OnEnter handles the entries in order, so
 * output position i matches input entry i. Only the duration needs converting; every other field
 * is copied as plain text.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using System;
using System.Collections.Generic;
using WeltaLin.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Sets the Ban Request properties and stores it.")]
    public class PVUEActionsServerSetBanRequestProperties : FsmStateAction
    {
        //Request Properties
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("List of ban requests to be applied. Maximum 100.")]
        public PVUEActionsServerSetBanRequestProperties.BanRequests[] bans;

        //Response Properties
        [ActionSection("Response Properties")]
        [Tooltip("Result of ban requests to be applied.")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(BanRequest), "", 0, 0, 65536)]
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
            // The output array has exactly one slot per input entry.
            BanRequest[] banRequests = new BanRequest[bans.Length];

            for (int i = 0; i < bans.Length; i++)
            {
                // A new wrapper and a new model are made for every entry, so no two requests share
                // an instance.
                banRequests[i] = ScriptableObject.CreateInstance<BanRequest>();
                banRequests[i].banRequest = new global::PlayFab.ServerModels.BanRequest();
                banRequests[i].banRequest.PlayFabId = bans[i].playfabID.Value;
                // The address strings are copied without any format check.
                banRequests[i].banRequest.IPAddress = bans[i].IPAddress.Value;
                banRequests[i].banRequest.MACAddress = bans[i].MACAddress.Value;
                // The 140-character limit in the tooltip is not enforced here; the text is copied
                // unchanged.
                banRequests[i].banRequest.Reason = bans[i].reason.Value;
                // Convert.ToUInt32 throws OverflowException for a negative duration, and a blank
                // (None) field gives a null duration for a permanent ban.
                banRequests[i].banRequest.DurationInHours = bans[i].durationInHours.IsNone ? (uint?)null : (uint?)Convert.ToUInt32(bans[i].durationInHours.Value);
            }

            // Replaces the whole FSM array with this run's requests.
            banResults.Values = banRequests;
            Finish();
        }

        /// <summary>
        /// Serializable so PlayMaker's inspector can show and save the bans array. For example, a
        /// duration of 24 becomes 24 hours.
        /// </summary>
        [System.Serializable]
        public class BanRequests
        {

            [RequiredField]
            [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
            public FsmString playfabID;
            [RequiredField]
            [Tooltip("IP address to be banned. May affect multiple players.")]
            public FsmString IPAddress;
            [Tooltip("MAC address to be banned. May affect multiple players.")]
            public FsmString MACAddress;
            [Tooltip("The reason for this ban. Maximum 140 characters.")]
            public FsmString reason;
            [Tooltip("The duration in hours for the ban. Leave this blank for a permanent ban.")]
            public FsmInt durationInHours;
        }
    }
}
