/*
 * Writes a character's custom data through the PlayFab server UpdateCharacterData call from
 * PlayMaker arrays. OnEnter pairs Data_Keys with Data_Values by index into a dictionary and copies
 * KeysToRemove into a list. It then sends both, along with the IDs and the permission, in an
 * UpdateCharacterDataRequest. Success stores the returned data version and finishes the action.
 * Failure always logs, fills error and sends errorEvent without finishing. Reset gives permission
 * its Private starting value.
 */
namespace HutongGames.PlayMaker.Actions
{
    using PlayFab;
    using PlayFab.ServerModels;
    using System;
    using System.Collections.Generic;

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Creates and updates the title-specific custom data for the user's character which is readable and writable by the client.")]
    public class PVUEActionsServerUpdateCharacterData : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField][Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed..")]
        public FsmString playfabID;
        [RequiredField][Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
        public FsmString characterID;
        [Tooltip("User specific data for this title. Key of Key-Value Pair. Note that keys are trimmed of whitespace, are limited in size, and may not begin with a '!' character.")]
        [ArrayEditor(VariableType.String)]
        public FsmArray Data_Keys;
        [Tooltip("User specific data for this title. Value of Key-Value Pair. Data stored for the specified user data key.")]
        [ArrayEditor(VariableType.String)]
        public FsmArray Data_Values;
        [Tooltip("Optional list of Data-keys to remove from UserData. Some SDKs cannot insert null-values into Data due to language constraints. Use this to delete the keys directly.")]
        [ArrayEditor(VariableType.String)]
        public FsmArray KeysToRemove;
        [Tooltip("Permission to be applied to all user data keys written in this request. Defaults to 'private' if not set.")]
        public UserDataPermission permission;

        [ActionSection("Response Properties")]
        [Tooltip("Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data. (Read Only)")]
        public FsmInt dataVersion;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        /// <summary>
        /// PlayMaker calls Reset when the action is added or reset in the editor.
        /// </summary>
        public override void Reset()
        {
            permission = UserDataPermission.Private;
        }

        public override void OnEnter()
        {
            // Converting the params
            Dictionary<string, string> TempDataValues = new Dictionary<string, string>();
            // For example, keys ["hp","xp"] with values ["10","5"] give {"hp":"10","xp":"5"}. A
            // repeated key, or a non-string key that the as cast turns into null, makes
            // Dictionary.Add throw before any request is sent.
            for (int i = 0; i < Data_Keys.Values.Length; i++)
            {
                TempDataValues.Add(Data_Keys.Values[i] as string, Data_Values.Values[i] as string);
            }

            // The list is sent even when it is empty, as an empty list rather than null.
            List<string> TempKeysToRemove = new List<string>();
            for (int i = 0; i < KeysToRemove.Values.Length; i++)
            {
                TempKeysToRemove.Add(KeysToRemove.Values[i] as string);
            }

            UpdateCharacterDataRequest request = new UpdateCharacterDataRequest
            {
                PlayFabId = playfabID.Value,
                CharacterId = characterID.Value,
                Data = TempDataValues,
                KeysToRemove = TempKeysToRemove,
                Permission = permission
            };

            PlayFabServerAPI.UpdateCharacterData(request, result =>
            {
                // Data version
                dataVersion.Value = Convert.ToInt32(result.DataVersion);

                // Getting if logs are on
                if (log)
                {
                    UnityEngine.Debug.Log("PVUELog - Updating Character Data was successful (Server)!");
                }

                // Script is finished!
                Finish();
            },
            (errorCall) =>
            {
                UnityEngine.Debug.Log("PVUELog - There was an error Updating Character Data (Server)! The error is: '" + errorCall.Error + "'!");

                // Error in the server title call
                error.Value = errorCall.Error.ToString();

                // Finish is not called here, so the state changes only if errorEvent has a
                // transition.
                Fsm.Event(errorEvent);
            });
        }
    }
}
