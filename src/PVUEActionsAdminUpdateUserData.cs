/*
 * Writes and deletes title-specific custom data for a user through the PlayFab Admin API when its
 * PlayMaker state is entered. Two parallel FSM arrays supply key/value pairs, a third lists keys
 * to delete, and the Permission enum applies to every key written in the request. OnEnter first
 * turns those arrays into the dictionary and list the request needs, then sends it. Success copies
 * the returned data version into dataVersion and finishes; failure stores the error and raises
 * errorEvent.
 */
using PlayFab.AdminModels;
using System.Collections.Generic;

namespace HutongGames.PlayMaker.Actions
{

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Creates and updates the title-specific custom data for the user which is readable and writable by the client.")]
    public class PVUEActionsAdminUpdateUserData : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Unique PlayFab identifier of the user whose info is being requested. Optional, defaults to " +
                 "the authenticated user if no other lookup identifier set.")]
        public FsmString playfabID;
        [Tooltip("User specific data for this title. Key of Key-Value Pair. Note that keys are trimmed " +
                 "of whitespace, are limited in size, and may not begin with a '!' character.")]
        [ArrayEditor(VariableType.String, "", 0, 0,(int)( 64f * 1024f))]
        public FsmArray Data_Keys;
        [Tooltip("User specific data for this title. Value of Key-Value Pair. Data stored for the specified user data key.")]
        [ArrayEditor(VariableType.String, "", 0, 0, (int)(64f * 1024f))]
        public FsmArray Data_Values;
        [Tooltip("User specific data for this title. Value of Key-Value Pair. Timestamp for when this data was last updated.")]
        [ArrayEditor(VariableType.String, "", 0, 0, (int)(64f * 1024f))]
        public FsmArray KeysToRemove;
        [Tooltip("Permission to be applied to all user data keys written in this request. Defaults to " +
                 "'private' if not set.")]
        public UserDataPermission Permission;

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
            // Pairs are matched by index, so Data_Keys[i] goes with Data_Values[i]. For example,
            // keys {"level","gold"} with values {"3","120"} give level→3 and gold→120. Data_Values
            // needs at least as many entries as Data_Keys or the indexing throws; any extra values
            // are ignored.
            Dictionary<string, string> KeyValueData = new Dictionary <string, string>();
            for (int i = 0; i < Data_Keys.Values.Length; ++i)
            {
                // Dictionary.Add throws ArgumentException on a repeated key and
                // ArgumentNullException on a null key, and either stops OnEnter before any request
                // is sent.
                KeyValueData.Add(Data_Keys.Values[i] as string, Data_Values.Values[i] as string);
            }
            // Keys listed here are sent for removal; an empty array gives an empty list.
            List<string> keysRemove = new List<string>();
            for (int i = 0; i < KeysToRemove.Values.Length; ++i)
            {
                keysRemove.Add(KeysToRemove.Values[i] as string);
            }

            UpdateUserDataRequest requestCall = new UpdateUserDataRequest()
            {
                PlayFabId = playfabID.Value,
                Data = KeyValueData,
                KeysToRemove = keysRemove,
                Permission = Permission,
            };
            // OnEnter returns right after this call; the result arrives later in one of the
            // callbacks.
            PlayFab.PlayFabAdminAPI.UpdateUserData(requestCall, result =>
            {
                // Convert.ToInt32 throws OverflowException if the returned version exceeds
                // Int32.MaxValue, the most an FsmInt can hold.
                dataVersion.Value = System.Convert.ToInt32(result.DataVersion);

                if (log)
                    UnityEngine.Debug.Log ("PVUELog - Updating User Data was successful!");

                Finish();
            }, errorCall =>
            {
                // This is logged even with log off. Finish is not called, so the FSM leaves only
                // through errorEvent.
                UnityEngine.Debug.Log("PVUELog - There was an error Updating User Data! " +
                                      "The error is: '" + errorCall.Error+ "'!");
                error.Value = (errorCall.Error).ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
