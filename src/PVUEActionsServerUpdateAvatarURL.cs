/*
 * Sends a new avatar URL for one player through PlayFabServerAPI.UpdateAvatarUrl when the
 * PlayMaker state is entered. Success logs when log is on and finishes, while failure stores the
 * error text and fires errorEvent.
 */
using HutongGames.PlayMaker;
using PlayFab.ServerModels;
using PlayFab;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Update the avatar URL of the player.")]
	public class PVUEActionsServerUpdateAvatarURL : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField][Tooltip("URL of the avatar image. If empty, it removes the existing avatar URL.")]
		public FsmString imageUrl;
		[RequiredField][Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString playfabId; 

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public PVUEActionsServerUpdateAvatarURL ()
		{
		}

		public override void OnEnter ()
		{
			// imageUrl.Value is passed unchanged, so an empty string reaches the server as it is.
			// No URL format check is made here.
			UpdateAvatarUrlRequest request = new UpdateAvatarUrlRequest { 
				ImageUrl = imageUrl.Value,
				PlayFabId = playfabId.Value 
			};
			PlayFabServerAPI.UpdateAvatarUrl (request, result =>
			{
				if (log)
				{
					UnityEngine.Debug.Log ("PVUELog - Updating Avatar Url was successful (Server)!");
				}
				Finish ();
				return;
			}, errorCall =>
			{
				UnityEngine.Debug.Log ("PVUELog - There was an error Updating Avatar Url (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString ();
				// Finish is not called here; the state leaves only through the errorEvent
				// transition, if one is set.
				Fsm.Event (errorEvent);
				return;
			});
		}
	}
}
