/*
 * Turns a PlayMaker array of wrapped ban requests into one PlayFab admin BanUsers call, then
 * writes the returned bans back as wrapped objects. OnEnter unwraps each element's banRequest into
 * a list, sends it and returns at once. The outcome arrives later in one of two callbacks. Success
 * fills banData and calls Finish, while failure stores the error code text in error and fires
 * errorEvent.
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
    [Tooltip("Bans users by PlayFab ID with optional IP address, or MAC address for the provided game.")]
    public class PVUEActionsAdminBanUsers : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [UIHint(UIHint.Variable), ArrayEditor(typeof(WeltaLin.AdminModels.BanRequest)), Tooltip("List of ban requests to be applied. Maximum 100.")]
        public FsmArray bans;
        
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
            // The array's values must be WeltaLin BanRequest wrappers, and each wrapper's
            // banRequest field holds the PlayFab model that is actually sent.
            WeltaLin.AdminModels.BanRequest[] bansRequest = bans.Values as WeltaLin.AdminModels.BanRequest[];
            List<PlayFab.AdminModels.BanRequest> banReqList = new List<PlayFab.AdminModels.BanRequest>();
            for(int i = 0; i < bansRequest.Length; i++)
            {
                banReqList.Add(bansRequest[i].banRequest);
            }
            
            
            var request = new BanUsersRequest
            {
                Bans = banReqList
            };
            
            PlayFabAdminAPI.BanUsers(request, result =>
            {
                // Each returned ban gets its own new ScriptableObject wrapper, so three entries in
                // BanData give a three-element array of three separate instances.
                WeltaLin.AdminModels.BanInfo[] banInfo = new WeltaLin.AdminModels.BanInfo[result.BanData.Count];
                for (int i = 0; i < result.BanData.Count; i++)
                {
                    banInfo[i] = ScriptableObject.CreateInstance<WeltaLin.AdminModels.BanInfo>();
                    banInfo[i].banInfo = result.BanData[i];
                }
                banData.Values = banInfo;

                if (log) { Debug.Log("PVUELog - Banning Users was successful! (Admin)"); }
                Finish();
            },
            error =>
            {
                Debug.Log("PVUELog - There was an error Banning Users! (Admin) The error is: '" + error.Error + "'!");
                // The lambda parameter is also named error, so this. is needed to reach the
                // FsmString field.
                this.error.Value = error.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
