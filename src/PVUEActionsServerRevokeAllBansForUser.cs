/*
 * Asks the PlayFab server API to revoke all active bans for one user and returns the affected bans
 * as an array of BanInfo wrappers. The flow matches the user-bans query. OnEnter sends the PlayFab
 * ID, and success wraps each returned ban in a new ScriptableObject, stores the array in banData
 * and finishes. Failure stores the error code and fires errorEvent.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Revoke all active bans for a user.")]
    public class PVUEActionsServerRevokeAllBansForUser : FsmStateAction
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
            PlayFab.ServerModels.RevokeAllBansForUserRequest request = new PlayFab.ServerModels.RevokeAllBansForUserRequest()
            {
                PlayFabId = playfabID.Value,
            };

            // Unlike the lookup actions, this call changes bans on the server. The action still
            // waits for a callback before finishing or raising errorEvent.
            PlayFab.PlayFabServerAPI.RevokeAllBansForUser(request,
            // Successful Callback
            (PlayFab.ServerModels.RevokeAllBansForUserResult result) =>
            {
                // Create the Response
                WeltaLin.ServerModels.BanInfo[] responseBanData = new WeltaLin.ServerModels.BanInfo[result.BanData.Count];
                for (int i = 0; i < result.BanData.Count; i++)
                {
                    // One wrapper is made per returned ban. For example, two revoked bans give
                    // banData two new BanInfo objects, in the order the server listed them.
                    responseBanData[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.BanInfo>();
                    responseBanData[i].banInfo = result.BanData[i];
                }
                banData.Values = responseBanData;

                if (log) { Debug.Log("PVUELog - Revoking All Bans For User was successful! (Server)"); }
                Finish();
            },
            // Failure Callback
            (PlayFab.PlayFabError errorCall) =>
            {
                // On failure, banData keeps its previous contents and error receives the error
                // code. Finish is not called, so the state waits on errorEvent.
                Debug.Log("PVUELog - There was an error Revoking All Bans For User! (Server) The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
