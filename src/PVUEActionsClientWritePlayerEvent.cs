/*
 * PlayMaker state action that writes a PlayStream event for the player. OnEnter builds the event
 * body from the parallel Body_Keys and Body_Values arrays, pairing entries by index. It then sends
 * the body with the event name and optional timestamp. Success stores the returned event id in
 * eventID and finishes, while failure stores the error text and fires errorEvent.
 */
using System;
using HutongGames.PlayMaker;
using UnityEngine;
using System.Collections.Generic;
using PlayFab;
using PlayFab.ClientModels;
using PlayFab.Json;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Writes a player-based event into PlayStream.")]
    public class PVUEActionsClientWritePlayerEvent : FsmStateAction
    {
        [ActionSection("Request Properties")]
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

            // With an empty Body_Keys array the loop never runs, and the body is sent as an empty
            // dictionary.
            var body = new Dictionary<string, object>();            

            // The loop length follows Body_Keys only: with keys ["score","mode"] and values [A,B]
            // the body becomes {score: A's inner object, mode: B's inner object}. Body_Values
            // needs at least as many entries as there are keys.
            for (int i = 0; i < ((object[])Body_Keys.Values).Length; i++)
            {
                // Each value is unwrapped from its WeltaLin.JsonObject; a value that is not one
                // becomes null through the as-cast, and a repeated or null key makes Add throw.
                body.Add(((object[])Body_Keys.Values)[i] as string, (((object[])Body_Values.Values)[i] as WeltaLin.JsonObject)?.jsonObject);
            }

            // A blank timeStamp sends no time. Any other text goes through Convert.ToDateTime,
            // which throws FormatException before the request is made if the text cannot be
            // parsed.
            var request = new WriteClientPlayerEventRequest()
            {
                EventName = eventName.Value,
                Timestamp = string.IsNullOrEmpty(timeStamp.Value) ? (DateTime?)null : Convert.ToDateTime(timeStamp.Value),
                Body = body
            };
            PlayFabClientAPI.WritePlayerEvent(request, result => {

                // The id is set before Finish so actions after the transition can use it.
                eventID.Value = result.EventId;

                if (log)
                {
                    Debug.Log("PVUELog - Writing Player Event was successful (Client)!");
                }

                Finish();

            }, errorCall =>
            {

                Debug.Log("PVUELog - There was an error Writing Player Event (Client)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);

            });

        }

    }
}
