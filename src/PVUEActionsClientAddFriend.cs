/*
 * Sends a PlayFab add-friend request built from the four identifier fields and reports the outcome
 * to the PlayMaker state machine. OnEnter copies each FsmString value into an AddFriendRequest and
 * starts the asynchronous client call, so the action stays running until one of the two callbacks
 * fires. On success the server's Created flag is written to created and the action finishes. On
 * failure the error code name is stored in error and errorEvent is sent.
 */
using HutongGames.PlayMaker.Actions;
using HutongGames.PlayMaker;
using PlayFab;
using UnityEngine;
using PlayFab.ClientModels;


namespace HutongGames.PlayMaker.Actions
{
  [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
  [Tooltip("Adds the PlayFab user, based upon a match against a supplied unique identifier, to the friend list of the local user. At least one of FriendPlayFabId,FriendUsername,FriendEmail, or FriendTitleDisplayName should be initialized.")]
  public class PVUEActionsClientAddFriend : FsmStateAction {
    [ActionSection("Request Properties")]
    [Tooltip("PlayFab identifier of the user to attempt to add to the local user's friend list.")]
    public FsmString friendPlayfabID;

    [Tooltip("PlayFab username of the user to attempt to add to the local user's friend list.")]
    public FsmString friendUserName;

    [Tooltip("Email address of the user to attempt to add to the local user's friend list.")]
    public FsmString friendEmail;

    [Tooltip("Title-specific display name of the user to attempt to add to the local user's friend list.")]
    public FsmString friendTitleDisplayName;

    [ActionSection("Response Properties")]
    [Tooltip("True if the friend request was processed successfully. (Read Only)")]
    public FsmBool created;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;

    [Tooltip("Turn on the provide the debug info.")]
    public bool log;

    [Tooltip("Fire this event when a Login error is received.")]
    public FsmEvent errorEvent;

    public override void OnEnter()  {
      // All four identifiers are copied as they are, with no check of which ones are set, so
      // choosing the match is left to the request.
      AddFriendRequest request = new AddFriendRequest () {
        FriendPlayFabId = friendPlayfabID.Value,
        FriendUsername = friendUserName.Value,
        FriendEmail = friendEmail.Value,
        FriendTitleDisplayName = friendTitleDisplayName.Value      
      };
      PlayFabClientAPI.AddFriend (request, (PlayFab.ClientModels.AddFriendResult result) => {
        // Created is copied before Finish so that the next state already sees it.
        created.Value = result.Created;
        
        if (log)  {
          Debug.Log ("PVUELog - Adding Friend was successful (Client)!");
        }
        Finish ();
      }, (PlayFabError errorCall) => {
        // The failure path logs even when log is off and does not call Finish, so leaving the
        // state depends on errorEvent.
        Debug.Log ("PVUELog - There was an error Adding Friend (Client)! The error is: '" + errorCall.Error + "'!");
        error.Value = errorCall.Error.ToString();
        Fsm.Event(errorEvent);
      });
    }
  }
}
