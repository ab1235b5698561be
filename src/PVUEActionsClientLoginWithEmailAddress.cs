/*
 * Logs a player into PlayFab with an email address and password, as a PlayMaker state action.
 * OnEnter sets the shared SDK title ID, builds the request from three fields and sends it. The
 * result arrives later in one of two callbacks. On success the session ticket, PlayFab ID, user
 * settings and last login time are written to FSM variables, then newAccount or existingAccount
 * fires and the action finishes. On failure the error text is stored and errorEvent fires.
 */
using UnityEngine;
using System;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Signs the user into the PlayFab account using email address.")]
    public class PVUEActionsClientLoginWithEmailAddress : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("The Title Id of the Game (Get from Playfab Game Manager).")]
        public FsmString titleID;

        [RequiredField]
        [Tooltip("User email address attached to their account.")]
        public FsmString email;

        [RequiredField]
        [Tooltip("Password for the PlayFab account (6-30 characters).")]
        public FsmString password;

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
            // Static SDK state; whichever login action is entered last sets the title ID used by
            // all later PlayFab calls.
            PlayFab.PlayFabSettings.TitleId = titleID.Value;

            // Only these three values are sent, so this request neither asks to create an account
            // nor asks for a combined info payload.
            var request = new PlayFab.ClientModels.LoginWithEmailAddressRequest
            {
                TitleId = titleID.Value,
                Email = email.Value,
                Password = password.Value
            };

            // The call returns at once, so these variables stay unchanged until the response
            // triggers one of the callbacks.
            PlayFab.PlayFabClientAPI.LoginWithEmailAddress(request, result => {

                playFabId.Value = result.PlayFabId;
                sessionTicket.Value = result.SessionTicket;
                userSettingsGatherDeviceInfo.Value = result.SettingsForUser.GatherDeviceInfo;
                userSettingsNeedsAttribution.Value = result.SettingsForUser.NeedsAttribution;
                // The time is stored as text in the current culture's default format.
                lastLoginTime.Value = result.LastLoginTime.ToString();

                if (log)
                {
                    Debug.Log("PVUELog - Logging In With Email Address was successful (Client)!");
                }

                // result.NewlyCreated picks which single account event fires on success.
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

                // Finish is reached only on success, after the account event has fired.
                Finish();
            }, errorCall => {

                // Logged whatever the log flag is set to.
                Debug.Log("PVUELog - There was an error Logging In With Email Address (Client)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                // Finish is not called on failure, so leaving the state depends on the transition
                // bound to errorEvent.
                Fsm.Event(errorEvent);
            });

        }
    }
}
