/*
 * Looks up one user's account details through the PlayFab admin API, using whichever identifier
 * the PlayMaker state supplies. OnEnter checks playfabID, userName, email and titleDisplayName in
 * that order and builds the request from the first non-empty one only. All four branches share the
 * same callbacks: success fills a wrapper created up front, assigns it to userInfo and calls
 * Finish, while failure records the error code name and fires errorEvent. When no identifier is
 * set, no request is made.
 */
using PlayFab;
using PlayFab.AdminModels;
using UnityEngine;
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Retrieves the relevant details for a specified user, based upon a match against a supplied unique identifier.")]
    public class PVUEActionsAdminGetUserAccountInfo : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [Tooltip("Unique PlayFab identifier of the user whose info is being requested. Optional, defaults to the authenticated user if no other lookup identifier set.")]
        public FsmString playfabID;
        [Tooltip("PlayFab Username for the account to find (if no PlayFabId is specified).")]
        public FsmString userName;
        [Tooltip("User email address for the account to find (if no Username is specified).")]
        public FsmString email;
        [Tooltip("Title-specific username for the account to find (if no Email is set).")]
        public FsmString titleDisplayName;
        
        [ActionSection("Response Properties")]
        [UIHint(UIHint.Variable), Tooltip("Flags for which pieces of info to return for the user."), ObjectType(typeof(WeltaLin.AdminModels.UserAccountInfo))]
        public FsmObject userInfo;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // The wrapper is created before any branch is chosen, so it exists even when no lookup
            // is sent. Each success callback captures this single instance and fills it only when
            // a response arrives.
            WeltaLin.AdminModels.UserAccountInfo userInfoWrapper = ScriptableObject.CreateInstance<WeltaLin.AdminModels.UserAccountInfo>();
            
            // Priority example: with playfabID empty and both userName and email set, this test
            // fails and the next one passes, so only Username is sent and the email is never used.
            if (!string.IsNullOrEmpty(playfabID.Value))
            {
                var req = new LookupUserAccountInfoRequest
                {
                    PlayFabId = playfabID.Value
                };
                
                PlayFabAdminAPI.GetUserAccountInfo(req, result =>
                {
                    userInfoWrapper.userAccountInfo = result.UserInfo;
                    userInfo.Value = userInfoWrapper;
                    
                    if (log) { Debug.Log("PVUELog - Getting User Account Info was successful (Admin)!"); }
                    Finish();
                },
                error =>
                {
                    Debug.Log("PVUELog - There was an error Getting User Account Info (Admin)! The error is: '" + error.Error + "'!");
                    this.error.Value = error.Error.ToString();
                    Fsm.Event(errorEvent);
                });
            }
            else if (!string.IsNullOrEmpty(userName.Value))
            {
                var req = new LookupUserAccountInfoRequest
                {
                    Username = userName.Value
                };
                
                PlayFabAdminAPI.GetUserAccountInfo(req, result =>
                {
                    userInfoWrapper.userAccountInfo = result.UserInfo;
                    userInfo.Value = userInfoWrapper;
                    
                    if (log) { Debug.Log("PVUELog - Getting User Account Info was successful (Admin)!"); }
                    Finish();
                },
                error =>
                {
                    Debug.Log("PVUELog - There was an error Getting User Account Info (Admin)! The error is: '" + error.Error + "'!");
                    this.error.Value = error.Error.ToString();
                    Fsm.Event(errorEvent);
                });
            }
            else if (!string.IsNullOrEmpty(email.Value))
            {
                var req = new LookupUserAccountInfoRequest
                {
                    Email = email.Value
                };
                
                PlayFabAdminAPI.GetUserAccountInfo(req, result =>
                {
                    userInfoWrapper.userAccountInfo = result.UserInfo;
                    userInfo.Value = userInfoWrapper;
                    
                    if (log) { Debug.Log("PVUELog - Getting User Account Info was successful (Admin)!"); }
                    Finish();
                },
                error =>
                {
                    Debug.Log("PVUELog - There was an error Getting User Account Info (Admin)! The error is: '" + error.Error + "'!");
                    this.error.Value = error.Error.ToString();
                    Fsm.Event(errorEvent);
                });
            }
            else if (!string.IsNullOrEmpty(titleDisplayName.Value))
            {
                var req = new LookupUserAccountInfoRequest
                {
                    TitleDisplayName = titleDisplayName.Value
                };
                
                PlayFabAdminAPI.GetUserAccountInfo(req, result =>
                {
                    userInfoWrapper.userAccountInfo = result.UserInfo;
                    userInfo.Value = userInfoWrapper;
                    
                    if (log) { Debug.Log("PVUELog - Getting User Account Info was successful (Admin)!"); }
                    Finish();
                },
                error =>
                {
                    Debug.Log("PVUELog - There was an error Getting User Account Info (Admin)! The error is: '" + error.Error + "'!");
                    this.error.Value = error.Error.ToString();
                    Fsm.Event(errorEvent);
                });
            }
            else
            {
                // Without any identifier the request would carry no lookup field, so nothing is
                // sent, and the error text is set locally instead of coming from PlayFab.
                Debug.Log("PVUELog - There was an error Getting User Account Info (Admin)! No lookup identifier was set!");
                this.error.Value = "No lookup identifier was set.";
                // Unlike the PlayFab failure callbacks, this branch fires errorEvent and also
                // calls Finish, and it does both synchronously inside OnEnter.
                Fsm.Event(errorEvent);
                Finish();
            }
        }
    }
}
