/*
 * Reads a player's tags, optionally filtered by a namespace, and copies the echoed player ID and
 * the tag strings into FSM variables. The request is sent on entering the state. The success
 * callback fills thePlayfabID and tags before calling Finish, so later states can read them. The
 * failure callback stores the error text and fires errorEvent instead.
 */
namespace HutongGames.PlayMaker.Actions
{
	using UnityEngine;
	using PlayFab;
	using PlayFab.ServerModels;
	using WeltaLin.ServerModels;

	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Consume uses of a consumable item. When all uses are consumed, it will be removed from the player's inventory.")]
	public class PVUEActionsServerGetPlayerTags : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[RequiredField]
		[Tooltip("Get all tags with a given Namespace (optional) from a player profile.")]
		public FsmString playfabID;
		[Tooltip("Optional namespace to filter results by.")]
		public FsmString nameSpace;

		[ActionSection("Response Properties")]

		[Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString thePlayfabID;
		[Tooltip("Canonical tags (including namespace and tag's name) for the requested user.")]
		[ArrayEditor(VariableType.String)]
		public FsmArray tags;

		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			// nameSpace has no RequiredField attribute, so its value may be empty or null, and it
			// is passed through unchanged.
			var request = new GetPlayerTagsRequest
			{
				PlayFabId = playfabID.Value,
				Namespace = nameSpace.Value
			};

			PlayFabServerAPI.GetPlayerTags(request, result =>
			{
				thePlayfabID.Value = result.PlayFabId;
				// The returned tag list is copied into a new string array, which replaces whatever
				// tags held before.
				tags.Values = result.Tags.ToArray();



				if (log == true)
				{
					Debug.Log("PVUELog - Getting Player Tags was successful (Server)!");
				}
				Finish();

			}, errorCall =>
			{
				Debug.Log("PVUELog - There was an error Getting Player Tags (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			});
		}
	}
}
