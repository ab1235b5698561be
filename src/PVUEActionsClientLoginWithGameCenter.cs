/*
 * Logs a player into PlayFab with an iOS Game Center player ID, as a PlayMaker state action.
 * OnEnter sets the shared SDK title ID, fills the request from the player ID and the
 * account-creation flag, and sends it. The response arrives later in one of two callbacks. On
 * success the session ticket, PlayFab ID, user settings and last login time go into FSM variables,
 * then newAccount or existingAccount fires and the action finishes. On failure the error text is
 * stored and errorEvent fires.
 */
using UnityEngine;
using System;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Signs the user in using an iOS Game Center player identifier.")]
    public class PVUEActionsClientLoginWithGameCenter : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("The Title Id of the Game (Get from Playfab Game Manager).")]
        public FsmString titleID;

        [RequiredField]
        [Tooltip("Unique Game Center player id.")]        
        public FsmString playerID;
        
        /// <summary>
        /// Unlike the plain bool in the Android action, this is an FsmBool, so it can be bound to a
        /// variable whose value is read when the state is entered.
        /// </summary>
        [Tooltip("Automatically create a PlayFab account if one is not currently linked to this Steam account.")]
        public FsmBool createAccount;

        [ActionSection("Response Properties")]
        [Tooltip("Unique token authorizing the user and game at the server level, for the current session. (Read Only)")]
        public FsmString sessionTicket;
        
        [Tooltip("Player's unique PlayFabId. (Read Only)")]      
        public FsmString playFabId;
        
        [Tooltip("Provides the last login time of the player. If there was no previous login, then it's DateTime.MinValue. (Read Only)")]        
        public FsmString lastLoginTime;

        [Tooltip("Boolean for whether this player is eligible for gathering device info. (Read Only)")]        
        public FsmBool userSettingsGatherDeviceInfo;

        [Tooltip("Set whether this player is eligible for ad tracking. (Read Only)")]        
        public FsmBool userSettingsNeedsAttribution;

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
            // PlayFabSettings.TitleId is static, so this value also applies to every PlayFab call
            // made afterwards.
            PlayFab.PlayFabSettings.TitleId = titleID.Value;

            var request = new PlayFab.ClientModels.LoginWithGameCenterRequest
            {
                TitleId = titleID.Value,
                PlayerId = playerID.Value,
                CreateAccount = createAccount.Value,
            };

            // OnEnter ends right after this call, and the lambdas run only when the response comes
            // back.
            PlayFab.PlayFabClientAPI.LoginWithGameCenter(request, result => {
                
                playFabId.Value = result.PlayFabId;
                sessionTicket.Value = result.SessionTicket;
                // The two user-setting flags are copied into separate FSM bools.
                userSettingsGatherDeviceInfo.Value = result.SettingsForUser.GatherDeviceInfo;
                userSettingsNeedsAttribution.Value = result.SettingsForUser.NeedsAttribution;
                // ToString uses the current culture, so the stored text format depends on the
                // device's settings.
                lastLoginTime.Value = result.LastLoginTime.ToString();

                if (log)
                {
                    Debug.Log("PVUELog - Logging In With GameCenter was successful (Client)!");
                }

                // Only one of the two account events fires, chosen by whether the response reports
                // a newly created account.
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

                // The success path finishes the action after firing the event; the error path
                // below does not.
                Finish();
            }, errorCall => {

                // Written to the log even when the log flag is off.
                Debug.Log("PVUELog - There was an error Logging In With GameCenter (Client)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                // With no Finish here, the state leaves only through the transition attached to
                // errorEvent.
                Fsm.Event(errorEvent);
            });

        }
    }
  
}
