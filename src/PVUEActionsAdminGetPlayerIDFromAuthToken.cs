/*
 * Looks up a player's PlayFab ID from an auth token and its token type through the admin API.
 * OnEnter converts the PlayMaker enum variable into PlayFab's AuthTokenType and sends both values.
 * On success it writes the returned ID into playFabId before calling Finish. Failure logs, records
 * the error code name and fires errorEvent.
 */
using System;
using PlayFab;
using PlayFab.AdminModels;
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Gets a player's ID from an auth token.")]
    public class PVUEActionsAdminGetPlayerIdFromAuthToken : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField, Tooltip("The auth token of the player requesting the password reset.")]
        public FsmString token;
        [Tooltip("The type of auth token of the player requesting the password reset."), ObjectType(typeof(AuthTokenType))]
        public FsmEnum tokenType;
        
        [ActionSection("Response Properties")]
        [Tooltip("The player ID from the token passed in. (Read Only)")]
        public FsmString playFabId;
        
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // The enum makes a round trip through its name. Parse uses the stored value's own
            // type, so the cast to AuthTokenType succeeds only when tokenType actually holds an
            // AuthTokenType value.
            AuthTokenType authTokenType = (AuthTokenType)Enum.Parse(tokenType.Value.GetType(), tokenType.Value.ToString());
            var request = new GetPlayerIdFromAuthTokenRequest
            {
                Token = token.Value,
                TokenType = authTokenType
            };
            
            PlayFabAdminAPI.GetPlayerIdFromAuthToken(request, result =>
            {
                // playFabId is written only here, so it keeps its earlier value if the call fails.
                playFabId.Value = result.PlayFabId;

                if (log) { Debug.Log("PVUELog - Getting Player Id From Auth Token was successful (Admin)!"); }
                Finish();
            },
            error =>
            {
                Debug.Log("PVUELog - There was an error Getting Player Id From Auth Token (Admin)! The error is: '" + error.Error + "'!");
                this.error.Value = error.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
