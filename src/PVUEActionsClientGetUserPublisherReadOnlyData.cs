/*
 * Fetches a user's publisher-specific custom data that the client can only read, using PlayFab's
 * GetUserPublisherReadOnlyData. OnEnter builds a GetUserDataRequest from the key filter, the
 * optional PlayFab ID and the caller's known data version. On success the result dictionary is
 * split into a key array and an array of wrapped records, the version is copied out, and the
 * action finishes. On error the message is stored and errorEvent is fired.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using HutongGames.PlayMaker;
using WeltaLin;
using WeltaLin.ClientModels;
using PlayFab;
using PlayFab.ClientModels;
using UserDataRecord = WeltaLin.ClientModels.UserDataRecord;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Retrieves the publisher-specific custom data for the user which can only be read by the client.")]
    public class PVUEActionsClientGetUserPublisherReadOnlyData : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [Tooltip("Specific keys to search for in the custom data. Leave null to get all keys.")]
        [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
        public FsmArray keys;

        [Tooltip("Unique PlayFab identifier of the user whose info is being requested. Optional, defaults to the authenticated user if no other lookup identifier set.")]
        public FsmString playfabID;

        [Tooltip("The version that currently exists according to the caller. The call will return the data for all of the keys if the version in the system is greater than this.")]
        public FsmInt ifChangedFromDataVersion;

        [ActionSection("Response Properties")]

        [Tooltip("User specific data for this title. Key of Key-Value Pair (Read Only)")]
        [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
        public FsmArray Data_Keys;

        [Tooltip("User specific data for this title. Value of Key-Value Pair. Data stored for the specified user data key. (Read Only)")]
        [ArrayEditor(typeof(UserDataRecord), "", 0, 0, 65536)]
        public FsmArray Data_Values;

        [Tooltip("Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data.")]
        public FsmInt dataVersion;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            List<string> newKeys = null;
            // An empty key array sends null Keys rather than an empty list.
            if (keys.Values.Length > 0)
            {
                newKeys = new List<string>(keys.Values as string[]);
            }

            var request = new GetUserDataRequest
            {
                Keys = newKeys,
                PlayFabId = playfabID.Value,
                IfChangedFromDataVersion = Convert.ToUInt32(ifChangedFromDataVersion.Value)
            };

            PlayFabClientAPI.GetUserPublisherReadOnlyData(request, result =>
            {
                // Keys and Values come from the same dictionary and enumerate in matching order,
                // so Data_Keys[i] names Data_Values[i].
                List<string> dataKeys = new List<string>(result.Data.Keys);
                Data_Keys.Values = dataKeys.ToArray();

                List<global::PlayFab.ClientModels.UserDataRecord> dataValues = new List<global::PlayFab.ClientModels.UserDataRecord>(result.Data.Values);

                // Sized by result.Data.Count, which equals dataValues.Count because both come from
                // the same dictionary, so the loop fills every slot.
                UserDataRecord[] data = new UserDataRecord[result.Data.Count];
                for (int i = 0; i < dataValues.Count; i++)
                {
                    // Each PlayFab record becomes a new ScriptableObject wrapper, letting the
                    // object-typed FsmArray hold it.
                    data[i] = ScriptableObject.CreateInstance<UserDataRecord>();
                    data[i].userDataRecord = dataValues[i];
                }

                Data_Values.Values = data;

                // A returned version above Int32.MaxValue makes Convert.ToInt32 throw, and Finish
                // is then not reached.
                dataVersion.Value = Convert.ToInt32(result.DataVersion);

                if (log == true)
                {
                    Debug.Log("PVUELog - Getting User Publisher Read Only Data was successful (Client)!");
                }

                Finish();
            },
            errorCall =>
            {
                Debug.Log("PVUELog - There was an error Getting User Publisher Read Only Data (Client)! The error is: '" + errorCall.Error + "'!");

                // Finish is not called here; only errorEvent moves the state on.
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
