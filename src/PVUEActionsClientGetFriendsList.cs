/*
 * Fetches the local player's friend list from PlayFab and exposes it to PlayMaker as an array of
 * ScriptableObject wrappers. Reset turns both linked-service flags back on. OnEnter sends the two
 * flags. On success it wraps each returned FriendInfo in a new instance whose friendInfo field
 * holds it, replaces the friends array with these wrappers and finishes. On failure the error code
 * name goes to error and errorEvent is sent.
 */
using HutongGames.PlayMaker.Actions;
using HutongGames.PlayMaker;
using PlayFab;
using UnityEngine;
using PlayFab.ClientModels;
using System.Collections.Generic;
using WeltaLin.ClientModels;


namespace HutongGames.PlayMaker.Actions
{
  [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
  [Tooltip("Retrieves the current friend list for the local user, constrained to users who have PlayFab accounts. Friends from linked accounts (Facebook, Steam) are also included. You may optionally exclude some linked services' friends.")]
  public class PVUEActionsClientGetFriendsList : FsmStateAction {
    [ActionSection("Request Properties")]
    [Tooltip("Indicates whether Steam service friends should be included in the response. Default is true.")]
    public FsmBool includeSteamFriends;

    [Tooltip("Indicates whether Facebook friends should be included in the response. Default is true.")]
    public FsmBool includeFacebookFriends;

    [ActionSection("Response Properties")]
    [Tooltip("Array of friends found. (Read Only)")]
    [ArrayEditor(typeof(WeltaLin.ClientModels.FriendInfo))]
    public FsmArray friends;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;

    [Tooltip("Turn on the provide the debug info.")]
    public bool log;

    [Tooltip("Fire this event when a Login error is received.")]
    public FsmEvent errorEvent;

    public override void Reset() {
      // Assigning a bool to an FsmBool field replaces it with a new constant FsmBool that holds
      // that value.
      includeSteamFriends = true;
      includeFacebookFriends = true;
    }

    public override void OnEnter()  {
      GetFriendsListRequest request = new GetFriendsListRequest () {
        IncludeSteamFriends = includeSteamFriends.Value,
        IncludeFacebookFriends = includeFacebookFriends.Value
      };
      PlayFabClientAPI.GetFriendsList (request, (PlayFab.ClientModels.GetFriendsListResult result) => {
        // The wrapper array is sized from result.Friends.Count, so the output has exactly one
        // entry per friend, and an empty list gives an empty array. For example, three friends
        // create three instances at indexes 0 to 2, in server order.
        WeltaLin.ClientModels.FriendInfo[] tempArr = new WeltaLin.ClientModels.FriendInfo[result.Friends.Count];
        for (int i = 0; i < result.Friends.Count; i++) {
          tempArr [i] = ScriptableObject.CreateInstance<WeltaLin.ClientModels.FriendInfo> ();
          tempArr [i].friendInfo = result.Friends [i];
        }
        // Values is replaced rather than appended to, so a second run drops the previous wrappers
        // from the variable.
        friends.Values = tempArr;
        
        if (log)  {
          Debug.Log ("PVUELog - Getting Friends List was successful (Client)!");
        }
        Finish ();
      }, (PlayFabError errorCall) => {
        Debug.Log ("PVUELog - There was an error Getting Friends List (Client)! The error is: '" + errorCall.Error + "'!");
        error.Value = errorCall.Error.ToString();
        Fsm.Event(errorEvent);
      });
    }
  }
}
