/*
 * Logs a player into PlayFab with a Google server auth code, as a PlayMaker state action. OnEnter
 * sets the shared SDK title ID, unwraps optional info request parameters from an FSM object, and
 * sends the request. The response arrives later in one of two callbacks. On success the ticket,
 * PlayFab ID, one user-setting flag, last login time and a newly wrapped info payload are written
 * to FSM variables, then newAccount or existingAccount fires and the action finishes. On failure
 * the error text is stored and errorEvent fires.
 */
using UnityEngine;
using System;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Signs the user in using their Google account credentials.")]
    public class PVUEActionsClientLoginWithGoogleAccount : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("The Title Id of the Game (Get from Playfab Game Manager).")]
        public FsmString titleID;

        [RequiredField]
        [Tooltip("OAuth 2.0 server authentication code obtained on the client by calling the getServerAuthCode() (developers.google.com/identity/sign-in/android/offline-access) Google client API.")]
        public FsmString serverAuthCode;

        [Tooltip("Automatically create a PlayFab account if one is not currently linked to this Google account.")]
        public FsmBool createAccount;

        /// <summary>
        /// Must hold the wrapper type named below; OnEnter takes the PlayFab parameter object out
        /// of it.
        /// </summary>
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(WeltaLin.ClientModels.GetPlayerCombinedInfoRequestParams))]
        [Tooltip("Flags for which pieces of info to return for the user.")]
        public FsmObject infoRequestParameters;

        [ActionSection("Response Properties")]
        [Tooltip("Unique token authorizing the user and game at the server level, for the current session. (Read Only)")]    
        public FsmString sessionTicket;
        
        [Tooltip("Player's unique PlayFabId. (Read Only)")]       
        public FsmString playFabId;
        
        [Tooltip("Provides the last login time of the player. If there was no previous login, then it's DateTime.MinValue. (Read Only)")]        
        public FsmString lastLoginTime;

        [Tooltip("Settings specific to this user for whether player is eligible for ad tracking. (Read Only)")]        
        public FsmBool settingsForUser;

        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(WeltaLin.ClientModels.GetPlayerCombinedInfoResultPayload))]
        [Tooltip("Results for requested info. (Read Only)")]
        public FsmObject infoResultPayload;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when the Account is new.")]
        public FsmEvent newAccount;

        [Tooltip("Fire this event when the Account is already existing.")]
        public FsmEvent existingAccount;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // Static SDK state; the login action entered last sets the title ID for every later
            // PlayFab call.
            PlayFab.PlayFabSettings.TitleId = titleID.Value;

            // The cast gives null for an empty or wrongly typed variable, and the request
            // is then sent without info request parameters.
            var myValue = infoRequestParameters.Value as WeltaLin.ClientModels.GetPlayerCombinedInfoRequestParams;
            // When a wrapper is present, its getPlayerCombinedInfoRequestParams field becomes the
            // request's InfoRequestParameters.
            PlayFab.ClientModels.GetPlayerCombinedInfoRequestParams myInfoValue = myValue != null ? myValue.getPlayerCombinedInfoRequestParams : null;

            var request = new PlayFab.ClientModels.LoginWithGoogleAccountRequest
            {
                TitleId = titleID.Value,
                ServerAuthCode = serverAuthCode.Value,
                CreateAccount = createAccount.Value,
                InfoRequestParameters = myInfoValue
            };

            // The call returns immediately, and the variables below are filled only when the
            // response arrives.
            PlayFab.PlayFabClientAPI.LoginWithGoogleAccount(request, result => {
                playFabId.Value = result.PlayFabId;
                sessionTicket.Value = result.SessionTicket;
                settingsForUser.Value = result.SettingsForUser.NeedsAttribution;
                // The time is stored as text formatted in the current culture.
                lastLoginTime.Value = result.LastLoginTime.ToString();

                // A new ScriptableObject is made on each success, even when
                // result.InfoResultPayload is null, so the variable then holds a wrapper around
                // null and not null itself.
                WeltaLin.ClientModels.GetPlayerCombinedInfoResultPayload myInfo = ScriptableObject.CreateInstance<WeltaLin.ClientModels.GetPlayerCombinedInfoResultPayload>();
                myInfo.getPlayerCombinedInfoResultPayload = result.InfoResultPayload;
                infoResultPayload.Value = myInfo;

                if (log)
                {
                    Debug.Log("PVUELog - Logging In With Google Play was successful (Client)!");
                }

                // result.NewlyCreated picks which single account event fires.
                if (result.NewlyCreated)
                {
                    if (log)
                    {
                        Debug.Log("PVUELog - This is a new account!");
                    }

                    Fsm.Event(newAccount);

                }
                else
                {
                    if (log)
                    {
                        Debug.Log("PVUELog - This is an existing account!");
                    }

                    Fsm.Event(existingAccount);
                }

                // Finish runs only on success, after the account event.
                Finish();
            }, errorCall => {

                // Logged whatever the log flag is set to.
                Debug.Log("PVUELog - There was an error Logging In With Google Play (Client)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                // No Finish follows, so leaving the state depends on the transition bound to
                // errorEvent.
                Fsm.Event(errorEvent);
            });

        }
    }
}
