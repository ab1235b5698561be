/*
 * Removes one friend, given by PlayFab ID, from the local player's list through the PlayFab client
 * API. OnEnter sends the ID in a RemoveFriendRequest, and the empty result only lets the action
 * finish, with an optional log line. A failure always logs, writes the error code name to error
 * and sends errorEvent instead of finishing.
 */
using HutongGames.PlayMaker.Actions;
using HutongGames.PlayMaker;
using PlayFab;
using UnityEngine;
using PlayFab.ClientModels;


namespace HutongGames.PlayMaker.Actions
{
  [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
  [Tooltip("Removes the specified friend from the the user's friend list")]
  public class PVUEActionsClientRemoveFriend : FsmStateAction {
    [ActionSection("Request Properties")]
    [Tooltip("PlayFab identifier of the friend account which is to be removed.")]
    public FsmString friendPlayfabID;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;

    [Tooltip("Turn on the provide the debug info.")]
    public bool log;

    [Tooltip("Fire this event when a Login error is received.")]
    public FsmEvent errorEvent;

    public override void OnEnter()  {
      RemoveFriendRequest request = new RemoveFriendRequest () {
        FriendPlayFabId = friendPlayfabID.Value
      };
      PlayFabClientAPI.RemoveFriend (request, (PlayFab.ClientModels.RemoveFriendResult result) => {
        if (log)  {
          Debug.Log ("PVUELog - Removing Friend was successful (Client)!");
        }
        Finish ();
      }, (PlayFabError errorCall) => {
        Debug.Log ("PVUELog - There was an error Removing Friend (Client)! The error is: '" + errorCall.Error + "'!");
        error.Value = errorCall.Error.ToString();
        Fsm.Event(errorEvent);
      });
    }
  }
}
