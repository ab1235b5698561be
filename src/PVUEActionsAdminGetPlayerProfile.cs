/*
 * Fetches one player's profile through the PlayFab admin API and hands it to PlayMaker as a
 * ScriptableObject wrapper. OnEnter unwraps optional view constraints from profileContraints,
 * sends them with the player ID and returns. The success callback wraps result.PlayerProfile in a
 * new PlayerProfileModel instance, stores it in playerProfileModel and calls Finish. Failure logs,
 * records the error code name in error and fires errorEvent.
 */
using PlayFab;
using PlayFab.AdminModels;
using UnityEngine;
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves the player's profile.")]
    public class PVUEActionsAdminGetPlayerProfile : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField, Tooltip("Unique PlayFab identifier of the user whose info is being requested. Optional, defaults to the authenticated user if no other lookup identifier set.")]
        public FsmString playfabID;
        [UIHint(UIHint.Variable), Tooltip("If non-null, this determines which properties of the resulting player profiles to return. For API calls from the client, only the allowed client profile properties for the title may be requested. These allowed properties are configured in the Game Manager 'Client Profile Options' tab in the 'Settings' section."), ObjectType(typeof(WeltaLin.AdminModels.PlayerProfileViewConstraints))]
        public FsmObject profileContraints;
        
        [ActionSection("Response Properties")]
        [UIHint(UIHint.Variable), Tooltip("The profile of the player. This profile is not guaranteed to be up-to-date. For a new player, this profile will not exist. (Read Only)"), ObjectType(typeof(WeltaLin.AdminModels.PlayerProfileModel))]
        public FsmObject playerProfileModel;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // The as cast yields null both when the variable is empty and when it holds an object
            // of some other type.
            WeltaLin.AdminModels.PlayerProfileViewConstraints playerProfileViewConstraints = profileContraints.Value as WeltaLin.AdminModels.PlayerProfileViewConstraints;
            
            // With no wrapper the request carries null constraints. Otherwise the PlayFab model
            // inside the wrapper is passed as it is.
            PlayFab.AdminModels.PlayerProfileViewConstraints ppvc = playerProfileViewConstraints != null ? playerProfileViewConstraints.playerProfileViewConstraints : null;
            
            var request = new GetPlayerProfileRequest
            {
                PlayFabId = playfabID.Value,
                ProfileConstraints = ppvc
            };
            
            PlayFabAdminAPI.GetPlayerProfile(request, result =>
            {
                // A fresh wrapper is made on every success, so an object read earlier from
                // playerProfileModel is not altered by a later call.
                WeltaLin.AdminModels.PlayerProfileModel ppm = ScriptableObject.CreateInstance<WeltaLin.AdminModels.PlayerProfileModel>();
                // The profile is assigned without a check, so a response with no profile leaves
                // the wrapper's field null.
                ppm.playerProfileModel = result.PlayerProfile;
                playerProfileModel.Value = ppm;

                if (log) { Debug.Log("PVUELog - Getting Player Profile was successful (Admin)!"); }
                Finish();
            },
            error =>
            {
                Debug.Log("PVUELog - There was an error Getting Player Profile (Admin)! The error is: '" + error.Error + "'!");
                this.error.Value = error.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
