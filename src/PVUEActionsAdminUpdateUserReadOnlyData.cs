/*
 * Writes and deletes title data entries for one player through the PlayFab admin read-only data
 * update, then reports the new data version. OnEnter rebuilds a string dictionary from the
 * parallel Data_Keys and Data_Values arrays and a removal list from KeysToRemove. It packs them
 * with the chosen permission into one request and sends it. The success callback stores the
 * returned version and calls Finish; failure stores the error code's name and fires errorEvent
 * without finishing.
 */
namespace HutongGames.PlayMaker.Actions
{
    using HutongGames.PlayMaker;
    using PlayFab;
    using PlayFab.AdminModels;
    using System.Collections.Generic;
    using Debug = UnityEngine.Debug;

    /// <creationDate>
    /// 12/31/18
    /// </creationDate>
    /// <summary>
    /// Updates the title-specific custom data for the user which can only be read by the client.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Updates the title-specific custom data for the user which can only be read by the client.")]
    public class PVUEActionsAdminUpdateUserReadOnlyData : FsmStateAction
    {
        #region Variables
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;
        /// <summary>
        /// Parallel to Data_Values: the key at index i is paired with the value at the same index.
        /// </summary>
        [Tooltip("User specific data for this title. Key (String) of Key-Value Pair. Note that keys are trimmed of whitespace, are limited in size, and may not begin with a '!' character.")]
        [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
        public FsmArray Data_Keys;
        [Tooltip("User specific data for this title. Value (String) of Key-Value Pair. Data stored for the specified user data key.")]
        [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
        public FsmArray Data_Values;
        [Tooltip("User specific data for this title. Value of Key-Value Pair. Timestamp for when this data was last updated.")]
        [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
        public FsmArray KeysToRemove;
        /// <summary>
        /// Set directly on the action rather than through an FSM variable.
        /// </summary>
        [Tooltip("Permission to be applied to all user data keys written in this request. Defaults to 'private' if not set.")]
        public UserDataPermission permission;

        [ActionSection("Response Properties")]
        // AdminModels.UpdateUserDataResult
        [Tooltip("Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data. (Read Only)")]
        public FsmInt dataVersion;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        #endregion

        #region Overrides
        public override void OnEnter()
        {
            Dictionary<string, string> tempData = new Dictionary<string, string>();
            // Data_Values must hold at least as many entries as Data_Keys, since it is indexed by
            // the key count. Each key must be unique because Dictionary.Add throws
            // ArgumentException on a duplicate. Example: keys [a, b] with values ["1", "2"] give
            // {a: "1", b: "2"}.
            for (int i = 0; i < Data_Keys.Values.Length; i++)
            {
                // A non-string element becomes null through the as-cast, and a null key makes Add
                // throw ArgumentNullException.
                tempData.Add((Data_Keys.Values[i] as string) as string, (Data_Values.Values[i] as string) as string);
            }

            List<string> tempKeysToRemove = new List<string>();
            // An empty KeysToRemove yields an empty list, so no keys are deleted.
            for (int i = 0; i < KeysToRemove.Values.Length; i++)
            {
                tempKeysToRemove.Add((KeysToRemove.Values[i] as string) as string);
            }

            UpdateUserDataRequest request = new UpdateUserDataRequest
            {
                PlayFabId = playfabID.Value,
                Data = tempData,
                KeysToRemove = tempKeysToRemove,
                Permission = permission,
            };

            PlayFabAdminAPI.UpdateUserReadOnlyData(request, (result) =>
            {
                // Convert.ToInt32 narrows the returned version into the int an FsmInt holds, and
                // throws OverflowException if the version exceeds Int32.MaxValue.
                dataVersion.Value = System.Convert.ToInt32(result.DataVersion);

                if (log)
                {
                    Debug.Log("PVUELog - Updating User Read-Only Data was successful!");
                }

                Finish();
            }, (errorCall) =>
            {
                Debug.Log("PVUELog - There was an error Updating User Read-Olny Data! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
        #endregion
    }
}
