/*
 * Revokes specific bans by ID through the PlayFab admin API. OnEnter copies the text of each
 * FsmString in banIDs into a plain list, sends it and returns. On success the returned BanData
 * entries are wrapped in new BanInfo ScriptableObjects and stored in banData before Finish is
 * called. Failure logs, records the error code name and fires errorEvent.
 */
using System.Collections.Generic;
using PlayFab;
using PlayFab.AdminModels;
using UnityEngine;
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Revoke all active bans specified with BanId.")]
    public class PVUEActionsAdminRevokeBans : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString[] banIDs;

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
            // The list keeps the order of banIDs and copies each Value as it is, so an empty array
            // sends an empty list and a repeated ID is sent more than once.
            List<string> banIDList = new List<string>();
            for (int i = 0; i < banIDs.Length; i++)
            {
                banIDList.Add(banIDs[i].Value);
            }
            
            var request = new RevokeBansRequest
            {
                BanIds = banIDList
            };
            
            PlayFabAdminAPI.RevokeBans(request, result =>
            {
                // The array is sized from the response, not from banIDs, so its length can differ
                // from the number of IDs sent.
                WeltaLin.AdminModels.BanInfo[] banInfo = new WeltaLin.AdminModels.BanInfo[result.BanData.Count];
                for(int i = 0; i < result.BanData.Count; i++)
                {
                    banInfo[i] = ScriptableObject.CreateInstance<WeltaLin.AdminModels.BanInfo>();
                    banInfo[i].banInfo = result.BanData[i];
                }
                banData.Values = banInfo;

                if (log) { Debug.Log("PVUELog - Revoking Bans was successful! (Admin)"); }
                Finish();
            },
            error =>
            {
                Debug.Log("PVUELog - There was an error Revoking Bans! (Admin) The error is: '" + error.Error + "'!");
                this.error.Value = error.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
