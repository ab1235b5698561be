/*
 * Fetches a user's title-specific, client-writable custom data through PlayFab's GetUserData and
 * spreads the result dictionary over two parallel FsmArrays and a version integer. OnEnter builds
 * the request from the key filter, the optional PlayFab ID and the caller's known data version.
 * The success callback fills the outputs and finishes. The error callback records the message and
 * fires errorEvent without finishing.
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
    [Tooltip("Retrieves the title-specific custom data for the user which is readable and writable by the client.")]
    public class PVUEActionsClientGetUserData : FsmStateAction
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

        [Tooltip("User specific data for this title. Key (String)nof Key-Value Pair.(Read Only)")]
        [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
        public FsmArray Data_Keys;

        [Tooltip("User specific data for this title. Value (UserDataRecord) of Key-Value Pair. (Read Only)")]
        [ArrayEditor(typeof(UserDataRecord), "", 0, 0, 65536)]
        public FsmArray Data_Values;

        [Tooltip("Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data.. (Read Only)")]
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
            // An empty key array leaves Keys null instead of sending an empty list, so no key
            // filter is applied.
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

            PlayFabClientAPI.GetUserData(request, result =>
            {
                // Dictionary Keys and Values enumerate in the same order, so index i of Data_Keys
                // pairs with index i of Data_Values.
                List<string> dataKeys = new List<string>(result.Data.Keys);
                Data_Keys.Values = dataKeys.ToArray();

                List<global::PlayFab.ClientModels.UserDataRecord> dataValues = new List<global::PlayFab.ClientModels.UserDataRecord>(result.Data.Values);

                UserDataRecord[] data = new UserDataRecord[dataValues.Count];
                for (int i = 0; i < dataValues.Count; i++)
                {
                    // Each PlayFab record is wrapped in a new ScriptableObject of the WeltaLin
                    // UserDataRecord type, so the object-typed FsmArray can hold it.
                    data[i] = ScriptableObject.CreateInstance<UserDataRecord>();
                    data[i].userDataRecord = dataValues[i];
                }

                Data_Values.Values = data;

                // Convert.ToInt32 throws OverflowException if the returned version exceeds
                // Int32.MaxValue; for example, 2147483648 would fail here before Finish runs.
                dataVersion.Value = Convert.ToInt32(result.DataVersion);

                if (log == true)
                {
                    Debug.Log("PVUELog - Getting User Data was successful (Client)!");
                }

                Finish();
            },
            errorCall =>
            {
                Debug.Log("PVUELog - There was an error Getting User Data (Client)! The error is: '" + errorCall.Error + "'!");

                // Only the error text is written; the key, value and version outputs keep whatever
                // they held before.
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
