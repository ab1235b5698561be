/*
 * Replaces the tag list of one friend of the local player through the PlayFab client API. OnEnter
 * first copies the FsmArray of tags into a List<string>, then sends that list with the friend's
 * PlayFab ID. Success finishes the action after an optional log. Failure logs, stores the error
 * code name in error and sends errorEvent.
 */
using HutongGames.PlayMaker.Actions;
using HutongGames.PlayMaker;
using PlayFab;
using UnityEngine;
using PlayFab.ClientModels;
using System.Collections.Generic;


namespace HutongGames.PlayMaker.Actions
{
  [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
  [Tooltip("Updates the tag list for a specified user in the friend list of the local user.")]
  public class PVUEActionsClientSetFriendTags : FsmStateAction {
    [ActionSection("Request Properties")]
    [Tooltip("PlayFab identifier of the friend account to which the tag(s) should be applied.")]
    public FsmString friendPlayfabID;

    [Tooltip("Array of tags to set on the friend account.")]
    [ArrayEditor(VariableType.String)]
    public FsmArray tags;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;

    [Tooltip("Turn on the provide the debug info.")]
    public bool log;

    [Tooltip("Fire this event when a Login error is received.")]
    public FsmEvent errorEvent;

    public override void OnEnter()  {
      List<string> tagsList = new List<string>();
      // Each element is converted with as, so an entry that is not a string is sent as null
      // instead of throwing. An empty array sends an empty tag list. For example, tags holding "a"
      // and "b" become a two-entry list in the same order.
      for (int i = 0; i < ((object [])tags.Values).Length; i++) {
         tagsList.Add(((object [])tags.Values) [i] as string);
      } 

      SetFriendTagsRequest request = new SetFriendTagsRequest () {
        FriendPlayFabId = friendPlayfabID.Value,
        Tags = tagsList
      };
      PlayFabClientAPI.SetFriendTags (request, (PlayFab.ClientModels.SetFriendTagsResult result) => {
        if (log)  {
          Debug.Log ("PVUELog - Setting Friend Tags was successful (Client)!");
        }
        Finish ();
      }, (PlayFabError errorCall) => {
        Debug.Log ("PVUELog - There was an error Setting Friend Tags (Client)! The error is: '" + errorCall.Error + "'!");
        error.Value = errorCall.Error.ToString();
        Fsm.Event(errorEvent);
      });
    }
  }
}
