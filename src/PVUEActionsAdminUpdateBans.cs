/*
 * Sends a batch of ban updates to the PlayFab Admin API and returns the resulting ban records to
 * the FSM. Inputs arrive as an array of WeltaLin.AdminModels.UpdateBanRequest wrappers, each
 * unwrapped into its PlayFab request before the batch is sent. Each returned BanInfo is rewrapped
 * as a new ScriptableObject. Success fills banData and finishes; failure stores the error code and
 * fires errorEvent.
 */
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;
using PlayFab;
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Updates information of a list of existing bans specified with Ban Ids.")]
    public class PVUEActionsAdminUpdateBans : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(UpdateBanRequest))]
        [Tooltip("List of bans to be updated. Maximum 100.")]
        public FsmArray bans;

        [ActionSection("Response Properties")]
        [ArrayEditor(typeof(BanInfo))]
        [Tooltip("Information on the bans that were applied.")]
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
            // The FSM array must hold UpdateBanRequest wrappers, and the PlayFab request inside
            // each is taken as is.
            UpdateBanRequest[] updateBans = bans.Values as UpdateBanRequest[];

            PlayFab.AdminModels.UpdateBanRequest[] updateBanRequest = new PlayFab.AdminModels.UpdateBanRequest[updateBans.Length];

            // Order is kept, so wrapper 0 becomes request 0 in the list sent.
            for (int i = 0; i < updateBans.Length; i++)
            {
                updateBanRequest[i] = updateBans[i].updateBanRequest;
            }

            // All bans go out in one call, and one reply covers the whole batch: either banData is
            // filled or errorEvent fires once.
            var request = new PlayFab.AdminModels.UpdateBansRequest { Bans = new List<PlayFab.AdminModels.UpdateBanRequest>(updateBanRequest) };

            PlayFabAdminAPI.UpdateBans(request,
                (PlayFab.AdminModels.UpdateBansResult result) =>
                {
                    // banData is replaced with a new array sized to the reply, filled with fresh
                    // wrappers each time.
                    BanInfo[] _banData = new BanInfo[result.BanData.Count];
                    for (int i = 0; i < result.BanData.Count; i++)
                    {
                        _banData[i] = ScriptableObject.CreateInstance<BanInfo>();
                        _banData[i].banInfo = result.BanData[i];
                    }
                    banData.Values = _banData;

                    if (log) Debug.Log("PVUELog - Updating Bans was successful! (Admin)");
                    Finish();
                },
                (PlayFabError errorCall) =>
                {
                    Debug.Log("PVUELog - There was an error Updating Bans (Admin)! The error is: '" + errorCall.Error + "'!");
                    error.Value = errorCall.Error.ToString();
                    Fsm.Event(errorEvent);
                }
            );
        }
    }
}
