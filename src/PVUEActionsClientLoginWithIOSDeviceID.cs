/*
 * A PlayMaker state action that signs a player in to PlayFab with the iOS device login call, using
 * Unity's device identifier as the device ID. On entering the state, OnEnter copies the inspector
 * fields into a LoginWithIOSDeviceIDRequest, sets the global PlayFab title ID and starts the
 * asynchronous call, so the outputs are only filled once a callback runs. The success callback
 * writes the returned id, session ticket, user settings, login time and a wrapped info payload
 * into the FSM variables, then fires either the new-account or existing-account event and finishes
 * the action. The error callback stores the error code in the error variable and fires the error
 * event without finishing.
 */
using System;

using UnityEngine;

using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

using PlayFab;
using PlayFab.ClientModels;


namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Signs the user in using the vendor-specific iOS device identifier.")]
    public class PVUEActionsClientLoginWithIOSDeviceID : FsmStateAction
    {
        /// <summary>
        /// The title ID is used twice on entry: it is written to the shared static
        /// PlayFabSettings.TitleId and is also set on the request itself.
        /// </summary>
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("The Title Id of the Game (Get from Playfab Game Manager).")]
        public FsmString titleID;

        [Tooltip("Specific Operating System version for the user's device.")]
        public FsmString oS;

        [Tooltip("Specific model of the user's device.")]
        public FsmString deviceModel;

        [Tooltip("Base64 encoded body that is encrypted with the Title's public RSA key (Enterprise Only).")]
        public FsmString encryptedRequest;

        /// <summary>
        /// This may be left empty. OnEnter unwraps it with an as-cast, so an empty variable or an
        /// object of any other type sends the request with no info request parameters.
        /// </summary>
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(WeltaLin.ClientModels.GetPlayerCombinedInfoRequestParams))]
        [Tooltip("Flags for which pieces of info to return for the user.")]
        public FsmObject infoRequestParameters;

        [Tooltip("Player secret that is used to verify API request signatures (Enterprise Only).")]
        public FsmString playerSecret;

        [Tooltip("Automatically create a PlayFab account if one is not currently linked to this Steam account.")]
        public FsmBool createAccount;


        [ActionSection("Response Properties")]
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(WeltaLin.ClientModels.GetPlayerCombinedInfoResultPayload))]
        [Tooltip("Results for requested info. (Read Only)")]
        public FsmObject infoResultPayload;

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

        /// <summary>
        /// This is a plain bool rather than an FsmBool, so it is set in the inspector and cannot be
        /// bound to an FSM variable. It gates only the success messages, because errors are always
        /// logged.
        /// </summary>
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        /// <summary>
        /// newAccount and existingAccount exclude each other: each successful login fires exactly
        /// one of them, chosen by the result's NewlyCreated flag.
        /// </summary>
        [Tooltip("Fire this event when the Account is new.")]
        public FsmEvent newAccount;

        [Tooltip("Fire this event when the Account is already existing.")]
        public FsmEvent existingAccount;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;


        public PVUEActionsClientLoginWithIOSDeviceID() { }

        public override void OnEnter()
        {
            //Set the Login Request
            #region
            PlayFabSettings.TitleId = titleID.Value;
            // The as-cast yields null when the FsmObject is empty or holds another type. The null
            // check on the next line then leaves InfoRequestParameters unset instead of throwing.
            WeltaLin.ClientModels.GetPlayerCombinedInfoRequestParams request1PF1 = infoRequestParameters.Value as WeltaLin.ClientModels.GetPlayerCombinedInfoRequestParams;
            GetPlayerCombinedInfoRequestParams gpR1 = request1PF1 != null ? request1PF1.getPlayerCombinedInfoRequestParams : null;

            // DeviceId comes from Unity's SystemInfo.deviceUniqueIdentifier rather than from any
            // action field, so it cannot be set from the FSM.
            var request = new LoginWithIOSDeviceIDRequest
            {
                TitleId = titleID.Value,
                DeviceId = SystemInfo.deviceUniqueIdentifier,
                OS = oS.Value,
                DeviceModel = deviceModel.Value,
                CreateAccount = createAccount.Value,
                PlayerSecret = playerSecret.Value,
                InfoRequestParameters = gpR1,
                EncryptedRequest = encryptedRequest.Value
            };
            #endregion


            //Call the Login Method
            PlayFabClientAPI.LoginWithIOSDeviceID(request, (result) =>
            {
                // The PlayFab payload is a plain SDK object, and an FsmObject can only hold a
                // UnityEngine.Object, so the payload is wrapped in a new ScriptableObject instance
                // on every successful login.
                WeltaLin.ClientModels.GetPlayerCombinedInfoResultPayload gpR3 = ScriptableObject.CreateInstance<WeltaLin.ClientModels.GetPlayerCombinedInfoResultPayload>();
                gpR3.getPlayerCombinedInfoResultPayload = result.InfoResultPayload;


                infoResultPayload.Value = gpR3;
                playFabId.Value = result.PlayFabId;
                sessionTicket.Value = result.SessionTicket;
                // SettingsForUser is read without a null check, so this relies on the login
                // response carrying user settings.
                userSettingsGatherDeviceInfo.Value = result.SettingsForUser.GatherDeviceInfo;
                userSettingsNeedsAttribution.Value = result.SettingsForUser.NeedsAttribution;
                // This is stored as text through the default ToString, so its format follows the
                // current culture rather than a fixed pattern.
                lastLoginTime.Value = result.LastLoginTime.ToString();

                if (log == true)
                {
                    Debug.Log("PVUELog - Logging In With iOS ID was successful (Client)!");
                }

                // Only one of the two events fires, and Finish runs after it in both branches.
                if (result.NewlyCreated == true)
                {
                    if (log == true)
                    {
                        Debug.Log("PVUELog - This is a new account!");
                    }
                    Fsm.Event(newAccount);
                }
                else
                {
                    if (log == true)
                    {
                        Debug.Log("PVUELog - This is an existing account!");
                    }
                    Fsm.Event(existingAccount);
                }

                // This is reached only on success. The error path never calls Finish, so the
                // action stays active unless errorEvent leads to a transition.
                Finish();
            },
            (errorCall) =>
            {
                // This is logged whatever the log flag says. The error variable receives the name
                // of the error code, not the longer error message.
                Debug.Log("PVUELog - There was an error Logging In With iOS ID (Client)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
