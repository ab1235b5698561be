/*
 * Reads every ban recorded for one user through the PlayFab server API and returns them as an
 * array of BanInfo wrappers. OnEnter sends a request holding only the PlayFab ID. The success
 * callback wraps each returned ban in a newly created ScriptableObject, replaces banData's values
 * and finishes the action. The failure callback stores the error code and fires errorEvent.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Gets all bans for a user.")]
    public class PVUEActionsServerGetUserBans : FsmStateAction
    {
        // Request Properties
        [ActionSection("Request Properties")]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID; 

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
            // Request
            PlayFab.ServerModels.GetUserBansRequest request = new PlayFab.ServerModels.GetUserBansRequest()
            {
                PlayFabId = playfabID.Value,
            };

            // The query completes asynchronously, and the action stays active until one of the
            // callbacks runs.
            PlayFab.PlayFabServerAPI.GetUserBans(request,
            // Successful Callback
            (PlayFab.ServerModels.GetUserBansResult result) =>
            {
                // Create the Response
                WeltaLin.ServerModels.BanInfo[] responseBanData = new WeltaLin.ServerModels.BanInfo[result.BanData.Count];
                for (int i = 0; i < result.BanData.Count; i++)
                {
                    // A user with no bans yields a zero-length array, so banData is emptied rather
                    // than left with old entries.
                    responseBanData[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.BanInfo>();
                    responseBanData[i].banInfo = result.BanData[i];
                }
                banData.Values = responseBanData;

                if (log) { Debug.Log("PVUELog - Getting User Bans was successful!"); }
                Finish();
            },
            // Failure Callback
            (PlayFab.PlayFabError errorCall) =>
            {
                // Failure leaves banData unchanged and skips Finish. The message is logged
                // whatever log is set to.
                Debug.Log("PVUELog - There was an error Getting User Bans! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
