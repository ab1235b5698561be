/*
 * Logs a player into PlayFab with the Android device ID, as a PlayMaker state action. When the
 * state is entered, OnEnter copies the Inspector fields into a login request and sends it, with
 * the device ID read from Unity instead of from a field. The call returns at once, and PlayFab
 * later runs one of two callbacks. The success callback writes the session ticket, PlayFab ID,
 * user settings, last login time and a wrapped info payload into FSM variables, then fires
 * newAccount or existingAccount and finishes. The error callback stores the error text and fires
 * errorEvent.
 */
using UnityEngine;
using System;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Signs the user in using the Android device identifier.")]
    public class PVUEActionsClientLoginWithAndroidDeviceID : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("The Title Id of the Game (Get from Playfab Game Manager).")]
        public FsmString titleID;

        [Tooltip("Specific model of the user's device.")]
        public FsmString androidDevice;

        [Tooltip("Automatically create a PlayFab account if one is not currently linked to this Steam account.")]
        public bool createAccount;

        [Tooltip("Base64 encoded body that is encrypted with the Title's public RSA key (Enterprise Only).")]
        public FsmString encryptedRequest;

        /// <summary>
        /// Must hold the wrapper type named below; OnEnter unwraps the PlayFab parameter object
        /// from it before building the request.
        /// </summary>
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(WeltaLin.ClientModels.GetPlayerCombinedInfoRequestParams))]
        [Tooltip("Flags for which pieces of info to return for the user.")]
        public FsmObject infoRequestParameters;

        [Tooltip("Player secret that is used to verify API request signatures (Enterprise Only).")]
        public FsmString playerSecret;

        [Tooltip("Specific Operating System version for the user's device.")]
        public FsmString oS;

        /// <summary>
        /// Gets a new wrapper object on each successful login, holding whatever payload the
        /// response carried.
        /// </summary>
        [ActionSection("Response Properties")]
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(WeltaLin.ClientModels.GetPlayerCombinedInfoResultPayload))]
        [Tooltip("Results for requested info. (Read Only)")]
        public FsmObject infoResultPayload;

        [Tooltip("Provides the last login time of the player. If there was no previous login, then it's DateTime.MinValue. (Read Only)")]        
        public FsmString lastLoginTime;

        [Tooltip("Unique token authorizing the user and game at the server level, for the current session. (Read Only)")]        
        public FsmString sessionTicket;

        [Tooltip("Player's unique PlayFabId. (Read Only)")]        
        public FsmString playFabId;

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
            // PlayFabSettings.TitleId is static SDK state shared by every later PlayFab call, so
            // the login action entered last sets it for all of them.
            PlayFab.PlayFabSettings.TitleId = titleID.Value;

            // The "as" cast gives null when the variable is empty or holds another type, and the
            // request is then sent without info request parameters.
            var myValue = infoRequestParameters.Value as WeltaLin.ClientModels.GetPlayerCombinedInfoRequestParams;
            // When the wrapper is present, its getPlayerCombinedInfoRequestParams field supplies
            // the object that goes into the request.
            PlayFab.ClientModels.GetPlayerCombinedInfoRequestParams myInfoValue = myValue != null ? myValue.getPlayerCombinedInfoRequestParams : null;

            var request = new PlayFab.ClientModels.LoginWithAndroidDeviceIDRequest
            {
                TitleId = titleID.Value,
                AndroidDeviceId = SystemInfo.deviceUniqueIdentifier,
                OS = oS.Value,
                AndroidDevice = androidDevice.Value,
                CreateAccount = createAccount,
                EncryptedRequest = encryptedRequest.Value,
                InfoRequestParameters = myInfoValue,
                PlayerSecret = playerSecret.Value
            };

            // OnEnter returns right after this call, and the variables below are only filled once
            // the response arrives and a callback runs.
            PlayFab.PlayFabClientAPI.LoginWithAndroidDeviceID(request, result => {
                // Created on every success, even when result.InfoResultPayload is null; in that
                // case the variable holds a wrapper around null, not null itself.
                WeltaLin.ClientModels.GetPlayerCombinedInfoResultPayload myInfo = ScriptableObject.CreateInstance<WeltaLin.ClientModels.GetPlayerCombinedInfoResultPayload>();
                myInfo.getPlayerCombinedInfoResultPayload = result.InfoResultPayload;
                infoResultPayload.Value = myInfo;

                playFabId.Value = result.PlayFabId;
                sessionTicket.Value = result.SessionTicket;
                userSettingsGatherDeviceInfo.Value = result.SettingsForUser.GatherDeviceInfo;
                userSettingsNeedsAttribution.Value = result.SettingsForUser.NeedsAttribution;
                // ToString formats the time using the current culture, so the text can differ
                // between devices.
                lastLoginTime.Value = result.LastLoginTime.ToString();

                if (log)
                {
                    Debug.Log("PVUELog - Logging In With Android ID was successful (Client)!");
                }

                // Exactly one of the two account events fires on success, chosen by
                // result.NewlyCreated.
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

                // Finish runs only on the success path, after the account event.
                Finish();
            }, errorCall => {
                // This message is logged whatever the log flag is set to, unlike the success
                // messages.
                Debug.Log("PVUELog - There was an error Logging In With Android ID (Client)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                // Finish is not called here; the state only moves on through whatever transition
                // errorEvent leads to.
                Fsm.Event(errorEvent);
            });
        }
    }
}
