/*
 * Asks the PlayFab server API to remove the tag named in tagName from the player given by
 * playfabID. OnEnter sends the request and returns. The success callback optionally logs and calls
 * Finish, while the failure callback always logs, writes the error code text into error and sends
 * errorEvent without finishing. Nothing in the result is read.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using PlayFab;
using PlayFab.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Adds a given tag to a player profile. The tag's namespace is automatically generated based on the source of the tag.")]
	public class PVUEActionsServerRemovePlayerTag : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField][Tooltip("Get all tags with a given Namespace (optional) from a player profile.")]
		public FsmString playfabID;
		[RequiredField][Tooltip("Optional namespace to filter results by.")]
		public FsmString tagName;
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public override void OnEnter()
		{
			// Both values are passed as entered, with no trimming or empty check before the
			// request.
			RemovePlayerTagRequest pReq = new RemovePlayerTagRequest
			{
				PlayFabId = playfabID.Value, TagName = tagName.Value
			};
			
			PlayFabServerAPI.RemovePlayerTag(pReq, result => 
			{
				if(log)
				{
					Debug.Log ("PVUELog - Removing Player Tag was successful (Server)!");
				}
				
				Finish();
			}, (PlayFabError errorCall) => 
			{
				Debug.Log ("PVUELog - There was an error Removing Player Tag (Server)! The error is: '" + errorCall.Error + "'!");
				
				error.Value = errorCall.Error.ToString();
				
				Fsm.Event(errorEvent);
			}
			,
			null //customData
			,
			null //extraHeaders
			);
		}
	}
}
