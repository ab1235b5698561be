/*
 * Writes a title-wide event to PlayStream through PlayFabServerAPI.WriteTitleEvent when the
 * PlayMaker state is entered. The body is built by pairing Body_Keys and Body_Values by index, and
 * the request is made of the event name, the timestamp and this body. Success stores the returned
 * event id in eventID and finishes the action; failure stores the error text and fires errorEvent.
 */
using HutongGames.PlayMaker;
using PlayFab.ServerModels;
using System.Collections.Generic;
using PlayFab;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Writes a title-based event into PlayStream.")]
	public class PVUEActionsServerWriteTitleEvent : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField][Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString playfabID;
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

		public PVUEActionsServerWriteTitleEvent ()
		{
		}

		public override void OnEnter ()
		{
			Dictionary<string, object> tempDic = new Dictionary<string, object> ();

			// Body_Keys sets the count, so Body_Values needs at least that many entries. Keys
			// ["map", "mode"] with values [x, y] give map: x and mode: y.
			for (int i = 0; i < Body_Keys.Values.Length; i++) 
			{
				// Values are stored without unwrapping. A repeated key or a non-string key, which
				// becomes null through the as cast, makes Dictionary.Add throw before any request
				// is sent.
				tempDic.Add (Body_Keys.Values [i] as string, Body_Values.Values [i]);
			}

			// timeStamp is parsed with the current culture. Null or empty gives the current UTC time, and
			// unparseable text throws FormatException before the request is sent.
			WriteTitleEventRequest request = new WriteTitleEventRequest { EventName = eventName.Value, Timestamp = string.IsNullOrEmpty(timeStamp.Value) ? System.DateTime.UtcNow : System.Convert.ToDateTime(timeStamp.Value), Body = tempDic };
			PlayFabServerAPI.WriteTitleEvent (request, result =>
			{
				// The event id is copied only here, so a failed call leaves eventID unchanged.
				eventID.Value = result.EventId;

				if (log)
				{
					UnityEngine.Debug.Log ("PVUELog - Writing Title Event was successful (Server)!");
				}
				Finish ();
				return;
			}, errorCall =>
			{
				UnityEngine.Debug.Log ("PVUELog - There was an error Writing Title Event (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString ();
				Fsm.Event (errorEvent);
				// The failure path ends without Finish; leaving the state depends on the
				// errorEvent transition.
				return;
			});
		}
	}
}
