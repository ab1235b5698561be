/*
 * Revokes every active ban on one player through the PlayFab admin API and reports what was
 * revoked. OnEnter sends the player ID and returns. On success each entry of the response's
 * BanData is wrapped in a new BanInfo ScriptableObject, and the resulting array replaces banData's
 * values before Finish is called. Failure logs, records the error code name in error and fires
 * errorEvent.
 */
using PlayFab;
using PlayFab.AdminModels;
using UnityEngine;
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Revoke all active bans for a user.")]
    public class PVUEActionsAdminRevokeAllBansForUser : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;

        [ActionSection("Response Properties")]
        [ArrayEditor(typeof(WeltaLin.AdminModels.BanInfo)), Tooltip("Information on the bans that were applied.")]
        public FsmArray banData;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            var request = new RevokeAllBansForUserRequest
            {
                PlayFabId = playfabID.Value
            };
            
            PlayFabAdminAPI.RevokeAllBansForUser(request, result =>
            {
                // There is one wrapper per returned ban: if two bans come back, banData ends up
                // holding two new instances, and with none it is set to an empty array.
                WeltaLin.AdminModels.BanInfo[] banInfo = new WeltaLin.AdminModels.BanInfo[result.BanData.Count];
                for (int i = 0; i < result.BanData.Count; i++)
                {
                    banInfo[i] = ScriptableObject.CreateInstance<WeltaLin.AdminModels.BanInfo>();
                    banInfo[i].banInfo = result.BanData[i];
                }
                banData.Values = banInfo;

                if (log) { Debug.Log("PVUELog - Revoking All Bans For User was successful! (Admin)"); }
                Finish();
            },
            error =>
            {
                Debug.Log("PVUELog - There was an error Revoking All Bans For User! (Admin) The error is: '" + error.Error + "'!");
                // this.error names the field because the callback parameter shadows it.
                this.error.Value = error.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
