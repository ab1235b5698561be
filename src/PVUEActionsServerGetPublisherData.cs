/*
 * Fetches publisher-wide key-value settings from the PlayFab server API inside a PlayMaker state.
 * OnEnter turns the Keys array into an optional key list, sends the request and returns at once.
 * The success callback later splits the returned map into two parallel arrays, Data_Keys and
 * Data_Values, and finishes the action. The failure callback logs, stores the error text in error
 * and fires errorEvent without calling Finish, so leaving the state depends on that event's
 * transition.
 */
using System.Collections.Generic;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves the key-value store of custom publisher settings.")]
    public class PVUEActionsServerGetPublisherData : FsmStateAction
	{
        #region Request Properties
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Array of keys to get back data from the Publisher data blob, set by the admin tools.")]
        [ArrayEditor(VariableType.String)]
        public FsmArray Keys;

        #endregion // Request Properties.

        #region Response Properties
        [ActionSection("Response Properties")]

        [Tooltip("Publisher specific data for this title. Key (String) of Key-Value Pair (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray Data_Keys;

        /// <summary>
        /// Filled in the same order as Data_Keys, so Data_Values[i] is the value stored under
        /// Data_Keys[i].
        /// </summary>
        [Tooltip("Publisher specific data for this title. Value (String) of Key-Value Pair. (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray Data_Values;

        #endregion // Response Properties.

        #region Miscellaneous

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        /// <summary>
        /// Gates only the success message; failures are logged whatever this is set to.
        /// </summary>
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        #endregion // Miscellaneous.

        public override void OnEnter()
        {

            List<string> keysIn_list = null;
            // An empty Keys array leaves keysIn_list null, so the request is sent with no key
            // filter rather than an empty one.
            if(Keys.Values.Length > 0)
            {
                keysIn_list = new List<string>(Keys.Values as string[]);                
            }


            // Setup GetPublisherDataRequest
            GetPublisherDataRequest request = new GetPublisherDataRequest()
            {
                // Keys - Optional list of Publisher Data Keys to retrieve.
                Keys = keysIn_list
            };

            // Get Publisher Data
            PlayFabServerAPI.GetPublisherData(request,
                result =>
                {
                    // A dictionary enumerates its Keys and Values in matching order, so the two
                    // arrays stay paired: data {"a":"1","b":"2"} gives Data_Keys ["a","b"] and
                    // Data_Values ["1","2"], and an empty result gives two empty arrays.
                    List<string> data_keys_out = new List<string>(result.Data.Keys);
                    Data_Keys.Values = data_keys_out.ToArray();

                    List<string> data_values_out = new List<string>(result.Data.Values);
                    Data_Values.Values = data_values_out.ToArray();

                    //Send Log.
                    if (log)
                        Debug.Log("PVUELog - Getting Publisher Data was successful (Server)!");

                    // End of action.
                    Finish();
                }, errorCall =>
                {
                    // Send Log.
                    Debug.Log("PVUELog - There was an error Getting Publisher Data (Server)! The error is: '" + errorCall.Error + "'!");

                    // Gets the error string fired.
                    error.Value = errorCall.Error.ToString();

                    // Fire this event when a Login error is received.
                    Fsm.Event(errorEvent);
                });
        }
    }
}
