/*
 * PlayMaker state action that writes a PlayStream event for one character of the player. OnEnter
 * turns the parallel Body_Keys and Body_Values arrays into a dictionary, pairing the key at index
 * i with the PlayFab JsonObject carried by the value at index i. It then sends that dictionary
 * with the character id, event name and optional timestamp. Success stores the returned event id
 * in eventID and finishes, while failure stores the error text and fires errorEvent.
 */
using System;
using HutongGames.PlayMaker;
using UnityEngine;
using System.Collections.Generic;
using PlayFab;
using PlayFab.ClientModels;
using PlayFab.Json;
using WeltaLin;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Writes a character-based event into PlayStream.")]
    public class PVUEActionsClientWriteCharacterEvent : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField, Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
        public FsmString characterID;
        [RequiredField, Tooltip("The name of this event. This field is alphanumeric and at most 64 characters long. It is internally namespaced down onto the calling title. Best practices are to name in subject_verb_object format (player_logged_in).")]
        public FsmString eventName;
        [Tooltip("The time (in UTC) associated with this event. If omitted, a timestamp of now in UTC will be applied.")]
        public FsmString timeStamp;
        [Tooltip("Arbitrary json values that represent the custom body of this event. Key (String) in Key-Value pair.")]
        [ArrayEditor(VariableType.String)]
        public FsmArray Body_Keys;
        [Tooltip("Arbitrary json values that represent the custom body of this event. Value (Object) in Key-Value pair.")]
        [ArrayEditor(VariableType.Object)]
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

        public override void OnEnter()
        {

            // The body starts empty, so with no keys the event is sent with an empty body.
            var body = new Dictionary<string, object>();

            // Each stored value is cast on its own into a JsonObject from that namespace.
            WeltaLin.JsonObject[] jsonControl = Array.ConvertAll<object, WeltaLin.JsonObject>((object[])Body_Values.Values, v => v as WeltaLin.JsonObject);
            // There is one slot per value, so this array's length follows Body_Values, while the
            // loop below follows Body_Keys.
            PlayFab.Json.JsonObject[] json = new PlayFab.Json.JsonObject[jsonControl.Length];
            for (int i = 0; i < json.Length; i++)
            {               
                json[i] = new PlayFab.Json.JsonObject();
                // Each slot ends up holding the PlayFab JsonObject carried inside the matching
                // WeltaLin.JsonObject.
                json[i] = jsonControl[i].jsonObject;                
            }

            // Keys and values are paired by index: keys ["level","zone"] with values [A,B] give
            // {level: A's inner object, zone: B's inner object}. Body_Values needs at least as
            // many entries as Body_Keys, and every key must be distinct and non-null for Add to
            // succeed.
            for (int i = 0; i < ((object[])Body_Keys.Values).Length; i++)
            {
                body.Add(((object[])Body_Keys.Values)[i] as string, json[i]);
            }

            // An empty or missing timeStamp sends null. Any other text is parsed by
            // Convert.ToDateTime with the current culture, which throws FormatException before any
            // request is sent if the text cannot be parsed.
            var request = new WriteClientCharacterEventRequest()
            {
                CharacterId = characterID.Value,
                EventName = eventName.Value,
                Timestamp = string.IsNullOrEmpty(timeStamp.Value) ? (DateTime?)null : Convert.ToDateTime(timeStamp.Value),
                Body = body
            };
            PlayFabClientAPI.WriteCharacterEvent(request, result => {

                // eventID is set before Finish so the next state can read it.
                eventID.Value = result.EventId;

                if (log)
                {
                    Debug.Log("PVUELog - Writing Character Event was successful (Client)!");
                }

                Finish();

            }, errorCall =>
            {

                Debug.Log("PVUELog - There was an error Writing Character Event (Client)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);

            });

        }

    }
}
