/*
 * Sends a PlayFab server BanUsers call built from an array of ban wrapper objects and returns the
 * applied bans as a new array of wrappers. Each editor-side BanRequest object carries a PlayFab
 * BanRequest in its banRequest field, and OnEnter unwraps these in order into the request list. On
 * success each returned BanInfo model is wrapped in a newly created ScriptableObject, the new
 * array replaces banData's values, and the action finishes. On failure the error code goes to
 * error and errorEvent is fired.
 */
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Bans users by PlayFab ID with optional IP address, or MAC address for the provided game.")]
    public class PVUEActionsServerBanUsers : FsmStateAction
    {
        // Request Properties
        [ActionSection("Request Properties")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.ServerModels.BanRequest))]
        [Tooltip("List of ban requests to be applied. Maximum 100.")]
        public FsmArray bans;

        // Response Properties
        [ActionSection("Response Properties")]
        [ArrayEditor(typeof(WeltaLin.ServerModels.BanInfo))]
        [Tooltip("Information on the bans that were applied.")]
        public FsmArray banData;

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
            // Request Conversions
            WeltaLin.ServerModels.BanRequest[] realBans = bans.Values as WeltaLin.ServerModels.BanRequest[];
            // The unwrapped array has the same length as the input. For three wrappers it gets
            // three PlayFab requests at indexes 0 to 2, in the editor order.
            PlayFab.ServerModels.BanRequest[] responseBans = new PlayFab.ServerModels.BanRequest[realBans.Length];
            for (int i = 0; i < realBans.Length; i++)
            {
                responseBans[i] = realBans[i].banRequest;
            }

            // Create the Request
            PlayFab.ServerModels.BanUsersRequest request = new PlayFab.ServerModels.BanUsersRequest()
            {
                Bans = new List<PlayFab.ServerModels.BanRequest>(responseBans),
            };

            // The call completes later through one of the two callbacks, and the state stays on
            // this action until then.
            PlayFab.PlayFabServerAPI.BanUsers(request,
            // Successful Callback
            (PlayFab.ServerModels.BanUsersResult result) =>
            {
                // Create the Response
                WeltaLin.ServerModels.BanInfo[] responseBanData = new WeltaLin.ServerModels.BanInfo[result.BanData.Count];
                for (int i = 0; i < result.BanData.Count; i++)
                {
                    // A new wrapper is created for each returned entry. For two results, banData
                    // ends up holding two fresh BanInfo objects that replace whatever the array
                    // held before.
                    responseBanData[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.BanInfo>();
                    responseBanData[i].banInfo = result.BanData[i];
                }
                banData.Values = responseBanData;

                if (log) { Debug.Log("PVUELog - Banning Users was successful!"); }
                Finish();
            },
            // Failure Callback
            (PlayFab.PlayFabError errorCall) =>
            {
                // Unlike the success message, failure is logged regardless of log. Finish is not
                // called, so errorEvent is what moves the state machine on.
                Debug.Log("PVUELog - There was an error Banning Users! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
