/*
 * Writes and removes publisher-wide custom data for a user through the PlayFab Admin API when its
 * PlayMaker state is entered. Parallel FSM arrays give keys and values, a third array gives keys
 * to delete, and permission applies to every key written. The request object is the same
 * UpdateUserDataRequest the title-data action uses; only the API method differs. Success stores
 * the new data version and finishes; failure stores the error and raises errorEvent.
 */
using PlayFab.AdminModels;
using System.Collections.Generic;

namespace HutongGames.PlayMaker.Actions
{

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Updates the publisher-specific custom data for the user which is readable and writable by the client.")]
    public class PVUEActionsAdminUpdateUserPublisherData : FsmStateAction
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
            // The i-th key is paired with the i-th value; for example, keys {"vip"} and values
            // {"true"} give vip→true. Data_Values must be at least as long as Data_Keys, or the
            // indexing throws.
            Dictionary<string, string> KeyValueData = new Dictionary <string, string>();
            for (int i = 0; i < Data_Keys.Values.Length; ++i)
            {
                // Dictionary.Add throws on a repeated or null key, which aborts OnEnter before
                // anything is sent.
                KeyValueData.Add(Data_Keys.Values[i] as string, Data_Values.Values[i] as string);
            }
            // Keys to delete are gathered separately; an empty array simply yields an empty list.
            List<string> keysRemove = new List<string>();
            for (int i = 0; i < KeysToRemove.Values.Length; ++i)
            {
                keysRemove.Add(KeysToRemove.Values[i] as string);
            }

            // The permission chosen in the inspector is attached to all keys written by this one
            // request.
            UpdateUserDataRequest requestCall = new UpdateUserDataRequest()
            {
                PlayFabId = playfabID.Value,
                Data = KeyValueData,
                KeysToRemove = keysRemove,
                Permission = permission,
            };
            // The call is asynchronous; the state stays active until a callback fires.
            PlayFab.PlayFabAdminAPI.UpdateUserPublisherData(requestCall, result =>
            {
                // Convert.ToInt32 throws OverflowException if the version exceeds Int32.MaxValue,
                // since FsmInt holds an int.
                dataVersion.Value = System.Convert.ToInt32(result.DataVersion);

                if (log)
                    UnityEngine.Debug.Log ("PVUELog - Updating User Publisher Data was successful!");

                Finish();
            }, errorCall =>
            {
                // This is logged regardless of log. Finish is not reached on this path, so
                // errorEvent must carry the transition.
                UnityEngine.Debug.Log("PVUELog - There was an error Updating User Publisher Data! " +
                                      "The error is: '" + errorCall.Error+ "'!");
                error.Value = (errorCall.Error).ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
