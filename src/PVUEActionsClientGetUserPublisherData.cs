/*
 * Fetches a user's publisher-specific, client-writable custom data through PlayFab's
 * GetUserPublisherData. Instead of wrapping the records, it flattens each one into three separate
 * string arrays: value, last-updated time and permission. These are stored beside a key array and
 * the data version. The request is built the same way as for title data, and the callbacks either
 * fill the outputs and finish, or record the error and fire errorEvent.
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

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Retrieves the publisher-specific custom data for the user which is readable and writable by the client.")]
    public class PVUEActionsClientGetUserPublisherData : FsmStateAction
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
        [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
        public FsmArray Data_Values_Value;

        [Tooltip("User specific data for this title. Value of Key-Value Pair. Timestamp for when this data was last updated. (Read Only)")]
        [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
        public FsmArray Data_Values_LastUpdated;

        [Tooltip("User specific data for this title. Value of Key-Value Pair. Indicates whether this data can be read by all users (public) or only the user (private). (Read Only)")]
        [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
        public FsmArray Data_Values_Permission;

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
            // With no keys given, Keys stays null rather than an empty list, so no key filter is
            // sent.
            if (keys.Values.Length > 0)
            {
                newKeys = new List<string>(keys.Values as string[]);
            }

            // The publisher call takes the same GetUserDataRequest shape as the title-data call.
            var request = new GetUserDataRequest
            {
                Keys = newKeys,
                PlayFabId = playfabID.Value,
                IfChangedFromDataVersion = Convert.ToUInt32(ifChangedFromDataVersion.Value)
            };

            PlayFabClientAPI.GetUserPublisherData(request, result =>
            {
                // Keys and Values of the same dictionary enumerate in matching order, which keeps
                // Data_Keys aligned with the three value arrays.
                List<string> dataKeys = new List<string>(result.Data.Keys);
                Data_Keys.Values = dataKeys.ToArray();

                List<global::PlayFab.ClientModels.UserDataRecord> dataValues = new List<global::PlayFab.ClientModels.UserDataRecord>(result.Data.Values);

                // All three lists are filled in the same loop, so index i lines up across value,
                // timestamp and permission. For example, with two records, index 1 of each list
                // describes the second record.
                List<string> dataValue = new List<string>();
                List<string> dataLastUpdated = new List<string>();
                List<string> dataPermission = new List<string>();

                for (int i = 0; i < dataValues.Count; i++)
                {
                    dataValue.Add(dataValues[i].Value);
                    // DateTime.ToString uses the current culture's default format, so the stored
                    // timestamp text depends on the device locale.
                    dataLastUpdated.Add(dataValues[i].LastUpdated.ToString());
                    // The permission enum is stored as its member name in text form.
                    dataPermission.Add(dataValues[i].Permission.ToString());
                }

                Data_Values_Value.Values = dataValue.ToArray();
                Data_Values_LastUpdated.Values = dataLastUpdated.ToArray();
                Data_Values_Permission.Values = dataPermission.ToArray();

                // Throws OverflowException if the returned version is above Int32.MaxValue, and
                // the action then does not reach Finish.
                dataVersion.Value = Convert.ToInt32(result.DataVersion);

                if (log == true)
                {
                    Debug.Log("PVUELog - Getting User Publisher Data was successful (Client)!");
                }

                Finish();
            },
            errorCall =>
            {
                Debug.Log("PVUELog - There was an error Getting User Publisher Data (Client)! The error is: '" + errorCall.Error + "'!");

                // The action is not finished on this path; the state moves on only through
                // errorEvent's transition.
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
