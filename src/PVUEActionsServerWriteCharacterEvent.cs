/*
 * Writes a character event to PlayStream through PlayFabServerAPI.WriteCharacterEvent when the
 * PlayMaker state is entered. The event body is built from two parallel arrays: Body_Keys gives
 * the names and Body_Values gives the wrapped JSON objects. The key at index i is paired with the
 * unwrapped object at index i. The request also carries the player and character ids, the event
 * name and a timestamp. On success, the returned event id is stored in eventID and the action
 * finishes; on failure, the error text is stored and errorEvent fires.
 */
using HutongGames.PlayMaker;
using PlayFab.ServerModels;
using System.Collections.Generic;
using WeltaLin;
using PlayFab;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Writes a character-based event into PlayStream.")]
	public class PVUEActionsServerWriteCharacterEvent : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField][Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString playfabID;
		[RequiredField][Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
		public FsmString characterID;
		[RequiredField][Tooltip("The name of this event. This field is alphanumeric and at most 64 characters long. It is internally namespaced down onto the calling title. Best practices are to name in subject_verb_object format (player_logged_in).")]
		public FsmString eventName;
		[Tooltip("The time (in UTC) associated with this event. If omitted, a timestamp of now in UTC will be applied.")]
		public FsmString timeStamp;
		[ArrayEditor(VariableType.String, "", 0, 0, 65536), Tooltip("Arbitrary json values that represent the custom body of this event. Key (String) in Key-Value pair.")]
		public FsmArray Body_Keys;
		[ArrayEditor(VariableType.Object, "", 0, 0, 65536), Tooltip("Arbitrary json values that represent the custom body of this event. Value (Object) in Key-Value pair.")]
		public FsmArray Body_Values;

		[ActionSection("Response Properties")]
		[Tooltip("The ID of the event as it was written to PlayStream. This is an alphanumeric GUID. (Read Only)")]
		public FsmString eventID;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public PVUEActionsServerWriteCharacterEvent ()
		{
		}

		public override void OnEnter ()
		{
			// This dictionary becomes the request Body as it is, so its keys become the event
			// body's top-level fields.
			Dictionary<string, object> tempDic = new Dictionary<string, object> ();

			// Each Body_Values entry must be a WeltaLin JsonObject. Each entry is unwrapped
			// to the PlayFab.Json.JsonObject it carries.
			JsonObject[] tempArray = System.Array.ConvertAll (Body_Values.Values, v => v as JsonObject);
			// jsonArray is sized by Body_Values, not Body_Keys, so a value without a matching key
			// is unwrapped but never added to the body.
			PlayFab.Json.JsonObject[] jsonArray = new PlayFab.Json.JsonObject[tempArray.Length];

			for (int i = 0; i < jsonArray.Length; i++)
			{
				jsonArray [i] = new PlayFab.Json.JsonObject ();
				// Any Body_Values entry that is not a JsonObject is null after ConvertAll, and
				// reading jsonObject from it throws here.
				jsonArray [i] = tempArray [i].jsonObject;
			}


			// Pairing is by index. With keys ["hp", "level"] and two values, "hp" gets
			// jsonArray[0] and "level" gets jsonArray[1]. If there are more keys than values,
			// IndexOutOfRangeException is thrown. A repeated key makes Dictionary.Add throw
			// ArgumentException, and a non-string key becomes null through the as cast and throws
			// ArgumentNullException.
			for (int i = 0; i < Body_Keys.Values.Length; i++) 
			{
				tempDic.Add (Body_Keys.Values [i] as string, jsonArray [i]);
			}

			// Convert.ToDateTime parses timeStamp with the current culture. Null or empty
			// gives the current UTC time, and unparseable text throws FormatException before
			// anything is sent.
			WriteServerCharacterEventRequest request = new WriteServerCharacterEventRequest { 
				PlayFabId = playfabID.Value,
				CharacterId = characterID.Value,
				EventName = eventName.Value,
				Timestamp = string.IsNullOrEmpty (timeStamp.Value) ? System.DateTime.UtcNow : System.Convert.ToDateTime(timeStamp.Value),
				Body = tempDic
			};
			PlayFabServerAPI.WriteCharacterEvent (request, result =>
			{
				// eventID is written only on success; after a failure it keeps whatever value it
				// had before.
				eventID.Value = result.EventId;

				if (log)
				{
					UnityEngine.Debug.Log ("PVUELog - Writing Character Event was successful (Server)!");
				}
				Finish ();
				return;
			}, errorCall =>
			{
				UnityEngine.Debug.Log ("PVUELog - There was an error Writing Character Event (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString ();
				// Finish is not called on failure, so the state continues only through errorEvent.
				Fsm.Event (errorEvent);
				return;
			});
		}
	}
}
