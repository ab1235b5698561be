/*
 * Reads a character's custom data through the PlayFab server GetCharacterData call into PlayMaker
 * variables. OnEnter turns the keys array into an optional key list, builds a
 * GetCharacterDataRequest with the IDs and the known data version, and sends it. On success the
 * callback splits the returned Data dictionary into two parallel arrays. Data_Keys holds the key
 * strings, and Data_Values holds one new ScriptableObject wrapper per PlayFab UserDataRecord. The
 * callback then copies the character ID and data version back. Failure always logs, fills error
 * and sends errorEvent without calling Finish.
 */
namespace HutongGames.PlayMaker.Actions
{
    using PlayFab;
    using PlayFab.ServerModels;
    using System;
    using System.Collections.Generic;
    using WeltaLin.ServerModels;

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves the title-specific custom data for the character which is readable and writable by the client.")]
    public class PVUEActionsServerGetCharacterData : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField][Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
        public FsmString characterID;
        [Tooltip("Unique PlayFab identifier of the user to load data for. Optional, defaults to yourself if not set.")]
        public FsmString playfabID;
        [Tooltip("Specific keys to search for in the custom user data.")]
        [ArrayEditor(VariableType.String)]
        public FsmArray keys;
        [Tooltip("The version that currently exists according to the caller. The call will return the data for all of the keys if the version in the system is greater than this.")]
        public FsmInt ifChangedFromDataVersion;

        [ActionSection("Response Properties")]
        [Tooltip("Unique PlayFab assigned ID for a specific character owned by a user. (Read Only)")]
        public FsmString characterIDResponse;
        [Tooltip("Statistics to be updated with the provided values. Key (String) of Key-Value Pair (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray Data_Keys;
        [UIHint(UIHint.Variable)]
        [Tooltip("User specific data for this title. Value (UserDataRecord) of Key-Value Pair. Data stored for the specified user data key. (Read Only)")]
        [ArrayEditor(typeof(WeltaLin.ServerModels.UserDataRecord))]
        public FsmArray Data_Values;
        [Tooltip("Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data.. (Read Only)")]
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
            // Coverting the params
            List<string> TempKeys = null;

            // An empty keys array leaves Keys null instead of sending an empty list.
            if (keys.Values.Length > 0)
            {
                TempKeys = new List<string>(keys.Values as string[]);
            }

            GetCharacterDataRequest request = new GetCharacterDataRequest
            {
                CharacterId = characterID.Value,
                PlayFabId = playfabID.Value,
                Keys = TempKeys,
                IfChangedFromDataVersion = Convert.ToUInt32(ifChangedFromDataVersion.Value)
            };

            PlayFabServerAPI.GetCharacterData(request, result =>
            {
                // Character ID response
                characterIDResponse.Value = result.CharacterId;

                // Data Keys
                List<string> temp = new List<string>(result.Data.Keys);
                Data_Keys.Values = temp.ToArray();

                // Data Key Values
                List<PlayFab.ServerModels.UserDataRecord> TempDataRecord = new List<PlayFab.ServerModels.UserDataRecord>(result.Data.Values);
                // The array is sized from the dictionary count, so an empty result writes empty
                // arrays to both outputs.
                WeltaLin.ServerModels.UserDataRecord[] DataRecords = new WeltaLin.ServerModels.UserDataRecord[result.Data.Count];
                for (int i = 0; i < TempDataRecord.Count; i++)
                {
                    DataRecords[i] = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.ServerModels.UserDataRecord>();
                    DataRecords[i].userDataRecord = TempDataRecord[i];
                }
                Data_Values.Values = DataRecords;

                // Data Version
                dataVersion.Value = Convert.ToInt32(result.DataVersion);

                // Getting if logs are on
                if (log)
                {
                    UnityEngine.Debug.Log("PVUELog - Getting Character Data was successful (Server)!");
                }

                // Script is finished!
                Finish();
            },
            (errorCall) =>
            {
                UnityEngine.Debug.Log("PVUELog - There was an error Getting Character Data (Server)! The error is: '" + errorCall.Error + "'!");

                // Error in the server title call
                error.Value = errorCall.Error.ToString();

                // The action is not finished here, so the FSM leaves the state only through
                // errorEvent.
                Fsm.Event(errorEvent);
            });
        }
    }
}
