/*
 * A PlayMaker state action that signs a player in to PlayFab with a Twitch access token,
 * optionally asking for combined player info in the same call. OnEnter sets the global PlayFab
 * title ID and then takes one of two paths, depending on whether infoRequestParameters holds an
 * object. Without it, the request carries only the title, token and create-account flag. With it,
 * the wrapped request parameters are unwrapped and attached. Both paths then share the same
 * success handling, which fills the outputs, wraps the info payload for the FSM, fires the
 * new-account or existing-account event and finishes; errors store the code and fire the error
 * event.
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
    [Tooltip("Signs the user in using a Twitch access token.")]
    public class PVUEActionsClientLoginWithTwitch : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("The Title Id of the Game (Get from Playfab Game Manager).")]
        public FsmString titleID;

        [RequiredField]
        [Tooltip("Authentication token for the user, returned as a byte array from Steam, and converted to a string (for example, the byte 0x08 should become '08').")]
        public FsmString accessToken;

        /// <summary>
        /// This is a plain bool, unlike the other inputs, so it is fixed in the inspector and
        /// copied into CreateAccount directly, without .Value.
        /// </summary>
        [Tooltip("Automatically create a PlayFab account if one is not currently linked to this Steam account.")]
        public bool createAccount;

        /// <summary>
        /// Whether this variable holds an object decides which of the two request paths OnEnter
        /// takes.
        /// </summary>
        [UIHint(UIHint.Variable)]
        [Tooltip("Flags for which pieces of info to return for the user.")]
        [ObjectType(typeof(WeltaLin.ClientModels.GetPlayerCombinedInfoRequestParams))]
        public FsmObject infoRequestParameters;


        [ActionSection("Response Properties")]
        [Tooltip("Unique token authorizing the user and game at the server level, for the current session. (Read Only)")]
        public FsmString sessionTicket;

        [Tooltip("Player's unique PlayFabId. (Read Only)")]
        public FsmString playFabId;

        /// <summary>
        /// This is written from the result's NewlyCreated on success, the same flag that chooses
        /// between newAccount and existingAccount.
        /// </summary>
        [Tooltip("True if the account was newly created on this login.")]
        public FsmBool newlyCreated;

        [Tooltip("Boolean for whether this player is eligible for gathering device info. (Read Only)")]
        public FsmBool userSettingsGatherDeviceInfo;

        [Tooltip("Set whether this player is eligible for ad tracking. (Read Only)")]
        public FsmBool userSettingsNeedsAttribution;

        [Tooltip("Provides the last login time of the player. If there was no previous login, then it's DateTime.MinValue. (Read Only)")]
        public FsmString lastLoginTime;

        /// <summary>
        /// This is filled on every successful login on both paths, even when no info was requested.
        /// In that case the wrapper holds whatever payload the result carried.
        /// </summary>
        [UIHint(UIHint.Variable)]
        [Tooltip("Results for requested info. (Read Only)")]
        [ObjectType(typeof(WeltaLin.ClientModels.GetPlayerCombinedInfoResultPayload))]
        public FsmObject infoResultPayload;


        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        /// <summary>
        /// This is a plain bool set in the inspector that gates only the success messages.
        /// </summary>
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when the Account is new.")]
        public FsmEvent newAccount;

        [Tooltip("Fire this event when the Account is already existing.")]
        public FsmEvent existingAccount;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;


        public PVUEActionsClientLoginWithTwitch() { }

        public override void OnEnter()
        {

            // The shared static title ID is set once, before either branch runs, and each request
            // also carries it.
            PlayFabSettings.TitleId = titleID.Value;

            //Check if the infoRequestParameters variable exists. If it does not, log in without it.
            #region
            if (infoRequestParameters.Value == null)
            {
                // No InfoRequestParameters is set on this path, so the request asks for no
                // combined info.
                var request = new LoginWithTwitchRequest
                {
                    TitleId = titleID.Value,
                    AccessToken = accessToken.Value,
                    CreateAccount = createAccount
                };

                // The call returns at once. The output variables below are only written when
                // PlayFab invokes one of the callbacks.
                PlayFabClientAPI.LoginWithTwitch(request, (result) =>
                {
                    playFabId.Value = result.PlayFabId;
                    sessionTicket.Value = result.SessionTicket;
                    newlyCreated.Value = result.NewlyCreated;
                    // SettingsForUser is read without a null check, so the response must include
                    // user settings.
                    userSettingsGatherDeviceInfo.Value = result.SettingsForUser.GatherDeviceInfo;
                    userSettingsNeedsAttribution.Value = result.SettingsForUser.NeedsAttribution;
                    // This is formatted with the default, culture-dependent ToString.
                    lastLoginTime.Value = result.LastLoginTime.ToString();

                    // An FsmObject only holds UnityEngine.Object values, so the SDK payload is put
                    // in a fresh ScriptableObject on each success.
                    WeltaLin.ClientModels.GetPlayerCombinedInfoResultPayload resultPayloadPF = ScriptableObject.CreateInstance<WeltaLin.ClientModels.GetPlayerCombinedInfoResultPayload>();
                    resultPayloadPF.getPlayerCombinedInfoResultPayload = result.InfoResultPayload;
                    infoResultPayload.Value = resultPayloadPF;


                    if (log == true)
                    {
                        Debug.Log("PVUELog - Logging in with Twitch was successful (Client)!");
                    }

                    // Exactly one of the two events fires, and Finish runs after either one.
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

                    // Finish is called only on success. The error handler leaves the action
                    // running unless errorEvent triggers a transition.
                    Finish();
                },
            (errorCall) =>
            {
                // This is logged whatever the log flag says. The error variable receives the error
                // code's name.
                Debug.Log("PVUELog - There was an error Logging in with Twitch (Client)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
            }
            #endregion

            else //Or use the given infoRequestParameters variable.
            {
                //Set the GetPlayerCombinedInfoRequestParams request
                WeltaLin.ClientModels.GetPlayerCombinedInfoRequestParams request1PF1 = infoRequestParameters.Value as WeltaLin.ClientModels.GetPlayerCombinedInfoRequestParams;
                // This reads through the cast result directly. It relies on the FsmObject holding
                // the WeltaLin request-params type that the ObjectType attribute declares.
                GetPlayerCombinedInfoRequestParams gpR1 = request1PF1.getPlayerCombinedInfoRequestParams;

                //Set the LoginWithTwitchRequest request.
                var request = new LoginWithTwitchRequest
                {
                    TitleId = titleID.Value,
                    AccessToken = accessToken.Value,
                    CreateAccount = createAccount,
                    InfoRequestParameters = gpR1
                };


                //Call the Login Method
                PlayFabClientAPI.LoginWithTwitch(request, (result) =>
                {
                    // This success handler repeats the one in the first branch step for step, so a
                    // change to the outputs or events has to be made in both.
                    playFabId.Value = result.PlayFabId;
                    sessionTicket.Value = result.SessionTicket;
                    newlyCreated.Value = result.NewlyCreated;
                    userSettingsGatherDeviceInfo.Value = result.SettingsForUser.GatherDeviceInfo;
                    userSettingsNeedsAttribution.Value = result.SettingsForUser.NeedsAttribution;
                    lastLoginTime.Value = result.LastLoginTime.ToString();

                    // As in the other branch, a new ScriptableObject wraps the payload so that it
                    // fits an FsmObject.
                    WeltaLin.ClientModels.GetPlayerCombinedInfoResultPayload resultPayloadPF = ScriptableObject.CreateInstance<WeltaLin.ClientModels.GetPlayerCombinedInfoResultPayload>();
                    resultPayloadPF.getPlayerCombinedInfoResultPayload = result.InfoResultPayload;
                    infoResultPayload.Value = resultPayloadPF;


                    if (log == true)
                    {
                        Debug.Log("PVUELog - Logging in with Twitch was successful (Client)!");
                    }

                    // NewlyCreated picks exactly one of newAccount or existingAccount before
                    // Finish runs.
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

                    // Finish is reached only on success, the same as in the first branch.
                    Finish();
                },
                (errorCall) =>
                {
                    // This is always logged. The error variable gets the error code's name,
                    // errorEvent fires, and Finish is not called.
                    Debug.Log("PVUELog - There was an error Logging in with Twitch (Client)! The error is: '" + errorCall.Error + "'!");
                    error.Value = errorCall.Error.ToString();
                    Fsm.Event(errorEvent);
                });
            }
        }
    }
}
