/*
 * PlayMaker state action that writes a title-level event into PlayStream. OnEnter pairs Body_Keys
 * and Body_Values by index into a dictionary body, then sends it asynchronously with the event
 * name and an optional timestamp. On success the event id PlayFab returns goes into eventID and
 * the action finishes. On failure the error text goes into error and errorEvent fires.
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
    [Tooltip("Writes a title-based event into PlayStream.")]
    public class PVUEActionsClientWriteTitleEvent : FsmStateAction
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

            // The dictionary stays empty when Body_Keys has no entries, and the event then carries
            // an empty body.
            var body = new Dictionary<string, object>();

            // Iteration is bounded by Body_Keys, so Body_Values must have at least as many entries
            // and any extra values are ignored. For example, keys ["a"] with values [X] give a
            // body of {a: X's inner object}.
            for (int i = 0; i < ((object[])Body_Keys.Values).Length; i++)
            {
                // Each value is unwrapped from its WeltaLin.JsonObject; values of another type turn
                // into null, and a duplicate or null key throws from Add.
                body.Add(((object[])Body_Keys.Values)[i] as string, (((object[])Body_Values.Values)[i] as WeltaLin.JsonObject)?.jsonObject);
            }

            // A null or empty timeStamp leaves Timestamp null. Otherwise the text is parsed with
            // Convert.ToDateTime using the current culture, and a parse failure throws before
            // WriteTitleEvent is called.
            var request = new WriteTitleEventRequest()
            {
                EventName = eventName.Value,
                Timestamp = string.IsNullOrEmpty(timeStamp.Value) ? (DateTime?)null : Convert.ToDateTime(timeStamp.Value),
                Body = body
            };
            PlayFabClientAPI.WriteTitleEvent(request, result => {

                // Only the success path writes eventID, so after a failure it keeps its previous
                // value.
                eventID.Value = result.EventId;

                if (log)
                {
                    Debug.Log("PVUELog - Writing Title Event was successful (Client)!");
                }

                Finish();

            }, errorCall =>
            {

                Debug.Log("PVUELog - There was an error Writing Title Event (Client)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);

            });

        }

    }
}
