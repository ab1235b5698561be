/*
 * Fetches internal title key-value settings through the PlayFab server API inside a PlayMaker
 * state, reusing the GetTitleDataRequest type. OnEnter builds an optional key filter from Keys and
 * sends it. The success callback splits the returned map into Data_Keys and Data_Values and
 * finishes. The failure callback logs, records the error text and fires errorEvent without
 * finishing.
 */
using System.Collections.Generic;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using UnityEngine;


namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves the key-value store of custom internal title settings.")]
    public class PVUEActionsServerGetTitleInternalData : FsmStateAction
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
        /// Shares index positions with Data_Keys, so the two arrays must be read together.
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
        /// Only the success message is conditional on this. Its text is the same as the one the
        /// title data action logs.
        /// </summary>
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

        #endregion // Miscellaneous.

        public override void OnEnter()
        {

            List<string> keysIn_list = null;
            // An empty Keys array produces a null list rather than an empty one, so no key filter
            // is sent.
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
            PlayFabServerAPI.GetTitleInternalData(request, result =>
            {
                // Dictionary key and value collections enumerate in the same order, so returned
                // data {"x":"10"} makes Data_Keys ["x"] and Data_Values ["10"].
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
