/*
 * Asks the PlayFab server API for one player's profile, optionally limited by view constraints,
 * and stores the result in an FsmObject. OnEnter unwraps the constraints object if one is set,
 * builds the request with the PlayFab ID string, and passes success and failure callbacks. The
 * success callback wraps the returned profile model in a new ScriptableObject and finishes the
 * action. The failure callback records the error code and fires errorEvent without finishing.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves the player's profile.")]
    public class PVUEActionsServerGetPlayerProfile : FsmStateAction
    {
        // Request Properties
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Unique PlayFab identifier of the user whose info is being requested. Optional, defaults to the authenticated user if no other lookup identifier set.")]
        public FsmString playfabID;

        /// <summary>
        /// Holds a wrapper object rather than the PlayFab model itself, because FsmObject can only
        /// reference UnityEngine objects. OnEnter reads the model from the wrapper's
        /// playerProfileViewConstraints field.
        /// </summary>
        [UIHint(UIHint.Variable)]
        [Tooltip("If non-null, this determines which properties of the resulting player profiles to return. For API calls from the client, only the allowed client profile properties for the title may be requested. These allowed properties are configured in the Game Manager 'Client Profile Options' tab in the 'Settings' section.")]
        [ObjectType(typeof(WeltaLin.ServerModels.PlayerProfileViewConstraints))]
        public FsmObject profileContraints;

        // Response Properties
        [ActionSection("Response Properties")]
        [UIHint(UIHint.Variable)]
        [Tooltip("The profile of the player. This profile is not guaranteed to be up-to-date. For a new player, this profile will not exist. (Read Only)")]
        [ObjectType(typeof(WeltaLin.ServerModels.PlayerProfileModel))]
        public FsmObject playerProfileModel;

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
            WeltaLin.ServerModels.PlayerProfileViewConstraints realProfileContraints = profileContraints.Value as WeltaLin.ServerModels.PlayerProfileViewConstraints;
            // If the variable is empty or holds an object of another type, the as cast yields
            // null. The request is then sent with ProfileConstraints set to null.
            PlayFab.ServerModels.PlayerProfileViewConstraints responseProfileContraints = realProfileContraints != null ? realProfileContraints.playerProfileViewConstraints : null;

            // Request
            PlayFab.ServerModels.GetPlayerProfileRequest request = new PlayFab.ServerModels.GetPlayerProfileRequest()
            {
                PlayFabId = playfabID.Value,
                ProfileConstraints = responseProfileContraints,
            };

            // The request runs asynchronously. OnEnter returns immediately, and the action stays
            // active until one callback runs.
            PlayFab.PlayFabServerAPI.GetPlayerProfile(request,
            // Successful Callback
            (PlayFab.ServerModels.GetPlayerProfileResult result) =>
            {
                // Create the Response
                WeltaLin.ServerModels.PlayerProfileModel responsePlayerProfileModel = ScriptableObject.CreateInstance<WeltaLin.ServerModels.PlayerProfileModel>();
                // A wrapper is created on every success, even when result.PlayerProfile is null.
                // After a successful call, playerProfileModel therefore always holds a non-null
                // object, and the model inside it may be null.
                responsePlayerProfileModel.playerProfileModel = result.PlayerProfile;
                playerProfileModel.Value = responsePlayerProfileModel;

                if (log) { Debug.Log("PVUELog - Getting Player Profile was successful (Server)!"); }
                Finish();
            },
            // Failure Callback
            (PlayFab.PlayFabError errorCall) =>
            {
                // Failure leaves playerProfileModel unchanged, logs regardless of the log flag,
                // and does not call Finish.
                Debug.Log("PVUELog - There was an error Getting Player Profile (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
