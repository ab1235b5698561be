/*
 * Writes and removes a user's publisher read-only data through the PlayFab Admin API when its
 * PlayMaker state is entered. Two parallel FSM arrays hold the keys and values to write, a third
 * the keys to remove, and the permission enum applies to every written key. The request reuses
 * UpdateUserDataRequest, and only the API method selects the read-only publisher store. Success
 * stores the new data version and finishes; failure stores the error and raises errorEvent.
 */
using PlayFab.AdminModels;
using System.Collections.Generic;

namespace HutongGames.PlayMaker.Actions
{

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Updates the publisher-specific custom data for the user which is readable and writable by the client.")]
    public class PVUEActionsAdminUpdateUserPublisherReadOnlyData : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the " +
                 "operation will be performed.")]
        public FsmString playfabID;
        [Tooltip("User specific data for this title. Key (String) of Key-Value Pair. Note that keys are" +
                 " trimmed of whitespace, are limited in size, and may not begin with a '!' character.")]
        [ArrayEditor(VariableType.String, "", 0, 0, (int)(64f * 1024f))]
        public FsmArray Data_Keys;
        [Tooltip("User specific data for this title. Value (String) of Key-Value Pair. Data stored for the specified user data key.")]
        [ArrayEditor(VariableType.String, "", 0, 0, (int)(64f * 1024f))]
        public FsmArray Data_Values;
        [Tooltip("User specific data for this title. Value of Key-Value Pair. Timestamp for when this data was last updated.")]
        [ArrayEditor(VariableType.String, "", 0, 0, (int)(64f * 1024f))]
        public FsmArray KeysToRemove;
        [Tooltip("Permission to be applied to all user data keys written in this request. Defaults to 'private' if not set.")]
        public UserDataPermission permission;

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
            // Each key takes the value at the same index. For example, keys {"rank","season"} with
            // values {"gold","4"} give rank→gold and season→4. Data_Values shorter than Data_Keys
            // makes the indexing throw.
            Dictionary<string, string> KeyValueData = new Dictionary <string, string>();
            for (int i = 0; i < Data_Keys.Values.Length; ++i)
            {
                // Dictionary.Add rejects duplicate keys with ArgumentException and null keys with
                // ArgumentNullException, ending OnEnter early.
                KeyValueData.Add(Data_Keys.Values[i] as string, Data_Values.Values[i] as string);
            }
            // The keys to delete are copied into a List<string> for the request; an empty array
            // gives an empty list.
            List<string> keysRemove = new List<string>();
            for (int i = 0; i < KeysToRemove.Values.Length; ++i)
            {
                keysRemove.Add(KeysToRemove.Values[i] as string);
            }

            // The inspector's permission value is sent with the request and applies to all keys
            // written in it.
            UpdateUserDataRequest requestCall = new UpdateUserDataRequest()
            {
                PlayFabId = playfabID.Value,
                Data = KeyValueData,
                KeysToRemove = keysRemove,
                Permission = permission,
            };
            // OnEnter returns immediately, and one of the two callbacks completes the action
            // later.
            PlayFab.PlayFabAdminAPI.UpdateUserPublisherReadOnlyData(requestCall, result =>
            {
                // Convert.ToInt32 throws OverflowException for a version above Int32.MaxValue, the
                // limit of FsmInt.
                dataVersion.Value = System.Convert.ToInt32(result.DataVersion);

                if (log)
                    UnityEngine.Debug.Log ("PVUELog - Updating User Publisher Read-Only Data was successful!");

                Finish();
            }, errorCall =>
            {
                // This is logged unconditionally. Finish is not called, so the FSM moves on only
                // via errorEvent.
                UnityEngine.Debug.Log("PVUELog - There was an error Updating User Publisher Read-Olny Data! " +
                                      "The error is: '" + errorCall.Error+ "'!");
                error.Value = (errorCall.Error).ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
