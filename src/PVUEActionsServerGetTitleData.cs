/*
 * Fetches title-wide key-value settings from the PlayFab server API inside a PlayMaker state.
 * OnEnter converts Keys into an optional filter list and sends the request. The success callback
 * later copies the returned map into the parallel arrays Data_Keys and Data_Values and finishes.
 * On failure it logs, writes the error text to error and fires errorEvent, but does not call
 * Finish.
 */
using System.Collections.Generic;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves the key-value store of custom title settings.")]
    public class PVUEActionsServerGetTitleData : FsmStateAction
	{

        #region Request Properties
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Specific keys to search for in the title data (leave null to get all keys).")]
        [ArrayEditor(VariableType.String)]
        public FsmArray Keys;

        #endregion // Request Properties.

        #region Response Properties
        [ActionSection("Response Properties")]

        [Tooltip("Title specific data. Key (String) of Key-Value Pair (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray Data_Keys;

        /// <summary>
        /// Index-aligned with Data_Keys: entry i here is the value stored under Data_Keys[i].
        /// </summary>
        [Tooltip("Title specific data. Value (String) of Key-Value Pair. (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray Data_Values;

        #endregion // Response Properties.

        #region Miscellaneous

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        /// <summary>
        /// Controls only the success log line; the failure message is always written.
        /// </summary>
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

        #endregion // Miscellaneous.

        public override void OnEnter()
        {

            List<string> keysIn_list = null;
            // Zero entries leave keysIn_list null, which the request below then carries as no
            // filter.
            if (Keys.Values.Length > 0)
            {
                keysIn_list = new List<string>(Keys.Values as string[]);
            }


            // Setup GetTitleDataRequest
            GetTitleDataRequest request = new GetTitleDataRequest()
            {
                // Keys - Specific keys to search for in the title data (leave null to get all keys).
                Keys = keysIn_list
            };

            // Get Title Data
            PlayFabServerAPI.GetTitleData(request, result =>
            {
                // Keys and Values of one dictionary enumerate in corresponding order, so writing
                // them to separate arrays keeps each key beside its value. An empty result gives
                // two empty arrays.
                List<string> data_keys_out = new List<string>(result.Data.Keys);
                Data_Keys.Values = data_keys_out.ToArray();

                List<string> data_values_out = new List<string>(result.Data.Values);
                Data_Values.Values = data_values_out.ToArray();

                //Send Log.
                if (log)
                    Debug.Log("PVUELog - Getting Title Data was successful (Server)!");

                // End of action.
                Finish();

            },
            errorCall =>
            {
                // Send Log.
                Debug.Log("PVUELog - There was an error Getting Title Data (Server)! The error is: '" + errorCall.Error + "'!");
                // Gets the error string fired.
                error.Value = errorCall.Error.ToString();

                // Fire this event when a Login error is received.
                Fsm.Event(errorEvent);
            });
        }
    }
}
