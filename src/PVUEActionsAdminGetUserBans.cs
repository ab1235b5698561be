/*
 * Reads every ban recorded for one player through the PlayFab admin API and exposes them to
 * PlayMaker as an array of BanInfo wrappers. OnEnter sends the player ID and returns. On success
 * the response's BanData list is copied element by element into new ScriptableObject wrappers,
 * which are stored in banData before Finish is called. Failure logs, records the error code name
 * and fires errorEvent.
 */
using PlayFab;
using PlayFab.AdminModels;
using UnityEngine;
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Gets all bans for a user.")]
    public class PVUEActionsAdminGetUserBans : FsmStateAction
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
            var request = new GetUserBansRequest
            {
                PlayFabId = playfabID.Value
            };
            
            PlayFabAdminAPI.GetUserBans(request, result =>
            {
                // The array length matches BanData.Count, so a player with no bans yields an empty
                // array rather than leaving the previous contents of banData in place.
                WeltaLin.AdminModels.BanInfo[] banInfo = new WeltaLin.AdminModels.BanInfo[result.BanData.Count];
                for (int i = 0; i < result.BanData.Count; i++)
                {
                    banInfo[i] = ScriptableObject.CreateInstance<WeltaLin.AdminModels.BanInfo>();
                    banInfo[i].banInfo = result.BanData[i];
                }
                banData.Values = banInfo;
                
                if (log) { Debug.Log("PVUELog - Getting User Bans was successful! (Admin)"); }
                Finish();
            },
            error =>
            {
                Debug.Log("PVUELog - There was an error Getting User Bans! (Admin) The error is: '" + error.Error + "'!");
                this.error.Value = error.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
