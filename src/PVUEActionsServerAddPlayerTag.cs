/*
 * Sends a server-side request to add one tag to one player profile, built from the playfabID and
 * tagName variables. OnEnter starts the call and returns, and the state stays active until a
 * callback runs. On success the callback optionally logs and finishes the action; on failure it
 * stores the error text and fires errorEvent.
 */
namespace HutongGames.PlayMaker.Actions
{
	using UnityEngine;
	using PlayFab;
	using PlayFab.ServerModels;

	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Adds a given tag to a player profile. The tag's namespace is automatically generated based on the source of the tag.")]
	public class PVUEActionsServerAddPlayerTag : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[RequiredField]
		[Tooltip("Get all tags with a given Namespace (optional) from a player profile.")]
		public FsmString playfabID;
		[RequiredField]
		[Tooltip("Optional namespace to filter results by.")]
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
			var request = new AddPlayerTagRequest
			{
				PlayFabId = playfabID.Value,
				TagName = tagName.Value
			};

			// Both callbacks run after OnEnter has returned. Finish is called only on success, so
			// after a failure the state is left through errorEvent's transition.
			PlayFabServerAPI.AddPlayerTag(request, result =>
			{


				if (log == true)
				{
					Debug.Log("PVUELog - Adding Player Tag was successful (Server)!");
				}
				Finish();

			}, errorCall =>
			{
				Debug.Log("PVUELog - There was an error Adding Player Tag (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			});
		}
	}
}
