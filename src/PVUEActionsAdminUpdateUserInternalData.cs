/*
 * Updates a user's title-specific internal data through the PlayFab Admin API when its PlayMaker
 * state is entered. The same three FSM string arrays used by the other data actions feed it:
 * parallel keys and values to write, and keys to remove. Unlike the client-visible variant, no
 * permission is set. OnEnter builds the dictionary and list, sends the request, and then either
 * stores the new data version and finishes, or stores the error and raises errorEvent.
 */
using System.Collections.Generic;
using PlayFab.AdminModels;

namespace HutongGames.PlayMaker.Actions
{

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Updates the title-specific custom data for the user which cannot be accessed by the client.")]
    public class PVUEActionsAdminUpdateUserInternalData : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the " +
                 "operation will be performed.")]
        public FsmString playfabID;
        [Tooltip("User specific data for this title. Key (String) of Key-Value Pair. Note that keys are trimmed" +
                 " of whitespace, are limited in size, and may not begin with a '!' character.")]
        [ArrayEditor(VariableType.String, "", 0, 0, (int)(64f * 1024f))]
        public FsmArray Data_Keys;
        [Tooltip("User specific data for this title. Value (String) of Key-Value Pair. Data stored for the specified user data key.")]
        [ArrayEditor(VariableType.String, "", 0, 0, (int)(64f * 1024f))]
        public FsmArray Data_Values;
        [Tooltip("User specific data for this title. Value of Key-Value Pair. Timestamp for when this data was last updated.")]
        [ArrayEditor(VariableType.String, "", 0, 0, (int)(64f * 1024f))]
        public FsmArray KeysToRemove;

        [ActionSection("Response Properties")]
        [Tooltip("Indicates the current version of the data that has been set. This is incremented with " +
                 "every set call for that type of data (read-only, internal, etc). This version can be provided" +
                 " in Get calls to find updated data. (Read Only)")]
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
            // Keys and values pair up by index. Example: keys {"ban","note"} with values {"1","x"}
            // give ban→1 and note→x. A shorter Data_Values array makes the indexing throw, and
            // longer ones have their tail ignored.
            Dictionary<string, string> KeyValueData = new Dictionary <string, string>();
            for (int i = 0; i < Data_Keys.Values.Length; ++i)
            {
                // A duplicate or null key makes Dictionary.Add throw, which ends OnEnter before
                // the request is built.
                KeyValueData.Add(Data_Keys.Values[i] as string, Data_Values.Values[i] as string);
            }
            // Copied element by element into a List<string>, which the request type expects.
            List<string> keysRemove = new List<string>();
            for (int i = 0; i < KeysToRemove.Values.Length; ++i)
            {
                keysRemove.Add(KeysToRemove.Values[i] as string);
            }

            // No Permission field appears on this request type, so none is passed.
            UpdateUserInternalDataRequest requestCall = new UpdateUserInternalDataRequest()
            {
                PlayFabId = playfabID.Value,
                Data = KeyValueData,
                KeysToRemove = keysRemove
            };
            PlayFab.PlayFabAdminAPI.UpdateUserInternalData(requestCall, result =>
            {
                // The version is narrowed to int for the FsmInt; Convert.ToInt32 throws
                // OverflowException above Int32.MaxValue.
                dataVersion.Value = System.Convert.ToInt32(result.DataVersion);

                if (log)
                    UnityEngine.Debug.Log ("PVUELog - Updating User Internal Data was successful!");

                Finish();
            }, errorCall =>
            {
                // The error is always logged, and the action stays unfinished until errorEvent
                // drives a transition.
                UnityEngine.Debug.Log("PVUELog - There was an error Updating User Internal Data! " +
                                      "The error is: '" + errorCall.Error+ "'!");
                error.Value = (errorCall.Error).ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
