/*
 * Five PlayMaker state actions fetch a user's custom key-value data through the PlayFab server
 * API, each calling a different store: title data, title internal data, publisher internal data,
 * publisher data and publisher read-only data. Each OnEnter builds a GetUserDataRequest from its
 * inspector fields, starts the asynchronous call and returns without finishing, so the state stays
 * active until a callback runs. On success the callback splits the returned dictionary into
 * parallel key and value arrays, wraps each SDK record in a new ScriptableObject so it can sit in
 * an FsmArray, stores the data version and then calls Finish. On failure it logs, stores the error
 * text and sends errorEvent instead of finishing.
 */
namespace HutongGames.PlayMaker.Actions
{
	using System.Collections.Generic;
	using UnityEngine;
    using HutongGames.PlayMaker;
    using WeltaLin.ServerModels;
	using PlayFab;
	using PlayFab.ServerModels;

	// Get User Data
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Retrieves the title-specific custom data for the user which is readable and writable by the client.")]
    public class PVUEActionsServerGetUserData : FsmStateAction
    {
        /// <summary>
        /// Copied into the request's PlayFabId; RequiredField has the PlayMaker editor flag this
        /// field when it is left unset.
        /// </summary>
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Unique PlayFab identifier of the user whose info is being requested. Optional, defaults to the authenticated user if no other lookup identifier set.")]
        public FsmString playfabID;

        /// <summary>
        /// Read in OnEnter through a cast to string[]; an empty array is sent as an empty list
        /// rather than null, unlike the publisher actions further down.
        /// </summary>
        [ArrayEditor(VariableType.String)]
        [Tooltip("Specific keys to search for in the custom user data.")]
        public FsmArray keys;

        /// <summary>
        /// Passed through Convert.ToUInt32, so it must be zero or more; a negative value throws
        /// OverflowException in OnEnter before any request is sent.
        /// </summary>
        [Tooltip("The version that currently exists according to the caller. The call will return the data for all of the keys if the version in the system is greater than this.")]
        public FsmInt ifChangedFromDataVersion;

        [ActionSection("Response Properties")]
        [Tooltip("PlayFab unique identifier of the user whose custom data is being returned. (Read Only)")]
        public FsmString thePlayfabID;
        
        /// <summary>
        /// Filled from result.DataVersion with Convert.ToInt32, which throws OverflowException for
        /// a version above int.MaxValue.
        /// </summary>
        [Tooltip("Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data.. (Read Only)")]
        public FsmInt dataVersion;

        /// <summary>
        /// Entry i here and entry i in Data_Values describe the same key-value pair of the returned
        /// dictionary.
        /// </summary>
        [ArrayEditor(VariableType.String)]
        [Tooltip("User specific data for this title. Key (String) of Key-Value Pair.(Read Only)")]
        public FsmArray Data_Keys;

        /// <summary>
        /// Receives newly created wrapper ScriptableObjects, one per returned record, each holding
        /// the SDK record in its userDataRecord field.
        /// </summary>
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.ServerModels.UserDataRecord))]
        [Tooltip("User specific data for this title. Value (UserDataRecord) of Key-Value Pair. (Read Only)")]
        public FsmArray Data_Values;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        /// <summary>
        /// Only gates the success message; failures are logged whatever this is set to.
        /// </summary>
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        /// <summary>
        /// Sent for any failure reported by this GetUserData call, after error has been filled in.
        /// </summary>
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // The as-cast yields null if the array's backing storage is not a string[], and the
            // List constructor then throws ArgumentNullException; an empty string[] gives an empty
            // key list.
            List<string> keysTemp = new List<string>(keys.Values as string[]);

            // All three request values are read now, at state entry, so later changes to the
            // fields do not affect this call.
            GetUserDataRequest getUserDataRequest = new GetUserDataRequest
            {
                Keys = keysTemp,
                PlayFabId = playfabID.Value,
                IfChangedFromDataVersion = System.Convert.ToUInt32(ifChangedFromDataVersion.Value)
            };

            // The call is asynchronous: OnEnter returns at once and one of the two lambdas below
            // runs later, which is what finishes the action or raises its error event.
            PlayFabServerAPI.GetUserData(getUserDataRequest,
            result =>
            {
                thePlayfabID.Value = result.PlayFabId;
                // Keys and values are copied out separately; a Dictionary enumerates Keys and
                // Values in matching order, so for Data {"gold": r1, "level": r2} Data_Keys
                // becomes ["gold", "level"] and Data_Values holds wrappers of r1 then r2.
                List<string> tempKeys = new List<string>(result.Data.Keys);
                Data_Keys.Values = tempKeys.ToArray();

                List<PlayFab.ServerModels.UserDataRecord> tempValues = new List<PlayFab.ServerModels.UserDataRecord>(result.Data.Values);
                
                // The wrapper array is sized to the record count, so an empty Data still replaces
                // both outputs with empty arrays.
                WeltaLin.ServerModels.UserDataRecord[] userDataTemp = new WeltaLin.ServerModels.UserDataRecord[tempValues.Count];

                for (int i = 0; i < tempValues.Count; i++)
                {
                    // Every success creates fresh ScriptableObject wrappers; the SDK record is
                    // stored by reference in the wrapper, not converted.
                    userDataTemp[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.UserDataRecord>();
                    userDataTemp[i].userDataRecord = tempValues[i];
                }

                Data_Values.Values = userDataTemp;

                dataVersion.Value = System.Convert.ToInt32(result.DataVersion);

                if (log)
                {
                    Debug.Log("PVUELog - Getting User Data was successful (Server)!");
                }

                // Finish comes only after every output has been written, so the state's finish
                // transition sees the new data; the error path never calls it.
                base.Finish();
            },
            errorCall =>
            {
                // Logged unconditionally, unlike the success message.
                Debug.Log("PVUELog - There was an error Getting User Data (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                // error is written first so states reached through errorEvent can read the
                // message.
                Fsm.Event(errorEvent);
            });
        }
    }

	// Get User Internal Data
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Retrieves the title-specific custom data for the user which cannot be accessed by the client.")]
    public class PVUEActionsServerGetUserInternalData : FsmStateAction
    {
        /// <summary>
        /// Same request shape as the client-readable action above; only the API method called
        /// differs.
        /// </summary>
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Unique PlayFab identifier of the user whose info is being requested. Optional, defaults to the authenticated user if no other lookup identifier set.")]
        public FsmString playfabID;

        [ArrayEditor(VariableType.String)]
        [Tooltip("Specific keys to search for in the custom user data.")]
        public FsmArray keys;

        [Tooltip("The version that currently exists according to the caller. The call will return the data for all of the keys if the version in the system is greater than this.")]
        public FsmInt ifChangedFromDataVersion;

        [ActionSection("Response Properties")]
        [Tooltip("PlayFab unique identifier of the user whose custom data is being returned. (Read Only)")]
        public FsmString thePlayfabID;
        
        [Tooltip("Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data.. (Read Only)")]
        public FsmInt dataVersion;

        [ArrayEditor(VariableType.String)]
        [Tooltip("User specific data for this title. Key (String)nof Key-Value Pair.(Read Only)")]
        public FsmArray Data_Keys;

        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.ServerModels.UserDataRecord))]
        [Tooltip("User specific data for this title. Value (UserDataRecord) of Key-Value Pair. (Read Only)")]
        public FsmArray Data_Values;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // Same cast rule as the other actions: a non-string[] backing array gives null and the
            // List constructor throws, and an empty array is sent as an empty list.
            List<string> keysTemp = new List<string>(keys.Values as string[]);

            // GetUserInternalData takes the same GetUserDataRequest type as GetUserData.
            GetUserDataRequest getUserDataRequest = new GetUserDataRequest
            {
                Keys = keysTemp,
                PlayFabId = playfabID.Value,
                IfChangedFromDataVersion = System.Convert.ToUInt32(ifChangedFromDataVersion.Value)
            };

            // Asynchronous; the state waits until one of the callbacks runs.
            PlayFabServerAPI.GetUserInternalData(getUserDataRequest,
            result =>
            {
                thePlayfabID.Value = result.PlayFabId;
                // Keys and wrapped records are copied in the dictionary's own order, so
                // Data_Keys[i] pairs with Data_Values[i].
                List<string> tempKeys = new List<string>(result.Data.Keys);
                Data_Keys.Values = tempKeys.ToArray();

                List<PlayFab.ServerModels.UserDataRecord> tempValues = new List<PlayFab.ServerModels.UserDataRecord>(result.Data.Values);
                
                WeltaLin.ServerModels.UserDataRecord[] userDataTemp = new WeltaLin.ServerModels.UserDataRecord[tempValues.Count];

                for (int i = 0; i < tempValues.Count; i++)
                {
                    // One new wrapper per record, holding a reference to the SDK record.
                    userDataTemp[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.UserDataRecord>();
                    userDataTemp[i].userDataRecord = tempValues[i];
                }

                Data_Values.Values = userDataTemp;

                // Convert.ToInt32 throws OverflowException for a version above int.MaxValue.
                dataVersion.Value = System.Convert.ToInt32(result.DataVersion);

                if (log)
                {
                    Debug.Log("PVUELog - Getting User Internal Data was successful (Server)!");
                }

                // Finish runs only on success, after all outputs are set.
                base.Finish();
            },
            errorCall =>
            {
                Debug.Log("PVUELog - There was an error Getting User Internal Data (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                // No Finish on this path; control moves on through errorEvent.
                Fsm.Event(errorEvent);
            });
        }
    }

    // Get User Publisher Internal Data
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Retrieves the publisher-specific custom data for the user which cannot be accessed by the client.")]
    public class PVUEActionsServerGetUserInternalPublisherData : FsmStateAction
    {
        /// <summary>
        /// An empty array is sent as a null Keys list rather than an empty one; see OnEnter.
        /// </summary>
        [ActionSection("Request Properties")]
        [ArrayEditor(VariableType.String)]
        [Tooltip("Specific keys to search for in the custom data. Leave null to get all keys.")]
        public FsmArray keys;

        /// <summary>
        /// Not marked RequiredField, unlike the title-data actions; its value is passed as
        /// PlayFabId unchanged.
        /// </summary>
        [Tooltip("Unique PlayFab identifier of the user whose info is being requested. Optional, defaults to the authenticated user if no other lookup identifier set.")]
        public FsmString playfabID;

        [Tooltip("The version that currently exists according to the caller. The call will return the data for all of the keys if the version in the system is greater than this.")]
        public FsmInt ifChangedFromDataVersion;

        /// <summary>
        /// This action has no output for the returned PlayFab ID; only keys, values and version are
        /// written.
        /// </summary>
        [ActionSection("Response Properties")]
        [ArrayEditor(VariableType.String)]
        [Tooltip("User specific data for this title. Key of Key-Value Pair (Read Only)")]
        public FsmArray Data_Keys;

        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.ServerModels.UserDataRecord))]
        [Tooltip("User specific data for this title. Value of Key-Value Pair. Data stored for the specified user data key. (Read Only)")]
        public FsmArray Data_Values;

        /// <summary>
        /// Written via Convert.ToInt32, which throws OverflowException above int.MaxValue.
        /// </summary>
        [Tooltip("Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data.")]
        public FsmInt DataVersion;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // Stays null unless the keys array has entries: zero keys gives Keys = null, two keys
            // give a two-item list.
            List<string> keysTemp = null;

            // keys.Values must be non-null here, since Length is read before the cast.
            if(keys.Values.Length > 0)
            {
                keysTemp = new List<string>(keys.Values as string[]);
            }

            GetUserDataRequest getUserDataRequest = new GetUserDataRequest
            {
                Keys = keysTemp,
                PlayFabId = playfabID.Value,
                IfChangedFromDataVersion = System.Convert.ToUInt32(ifChangedFromDataVersion.Value)
            };

            // Same request type as the other actions, sent to GetUserPublisherInternalData.
            PlayFabServerAPI.GetUserPublisherInternalData(getUserDataRequest,
            result =>
            {
                // result.PlayFabId is not read; only the data dictionary and version are copied
                // out.
                List<string> tempKeys = new List<string>(result.Data.Keys);
                Data_Keys.Values = tempKeys.ToArray();

                List<PlayFab.ServerModels.UserDataRecord> tempValues = new List<PlayFab.ServerModels.UserDataRecord>(result.Data.Values);
                
                WeltaLin.ServerModels.UserDataRecord[] userDataTemp = new WeltaLin.ServerModels.UserDataRecord[tempValues.Count];

                for (int i = 0; i < tempValues.Count; i++)
                {
                    // A fresh wrapper per record, holding the SDK record by reference.
                    userDataTemp[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.UserDataRecord>();
                    userDataTemp[i].userDataRecord = tempValues[i];
                }

                Data_Values.Values = userDataTemp;

                DataVersion.Value = System.Convert.ToInt32(result.DataVersion);

                if (log)
                {
                    Debug.Log("PVUELog - Getting User Publisher Internal Data was successful (Server)!");
                }

                // Finish is the success path's last step.
                base.Finish();
            },
            errorCall =>
            {
                Debug.Log("PVUELog - There was an error Getting User Publisher Internal Data (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                // The error text is stored before errorEvent is sent.
                Fsm.Event(errorEvent);
            });
        }
    }

    // Get User Publisher Data
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Retrieves the publisher-specific custom data for the user which is readable and writable by the client.")]
    public class PVUEActionsServerGetUserPublisherData : FsmStateAction
    {
        /// <summary>
        /// When empty, Keys is sent as null, as in the publisher internal action.
        /// </summary>
        [ActionSection("Request Properties")]
        [ArrayEditor(VariableType.String)]
        [Tooltip("Specific keys to search for in the custom data. Leave null to get all keys.")]
        public FsmArray keys;

        /// <summary>
        /// Optional in the editor; sent as PlayFabId.
        /// </summary>
        [Tooltip("Unique PlayFab identifier of the user whose info is being requested. Optional, defaults to the authenticated user if no other lookup identifier set.")]
        public FsmString playfabID;

        [Tooltip("The version that currently exists according to the caller. The call will return the data for all of the keys if the version in the system is greater than this.")]
        public FsmInt ifChangedFromDataVersion;

        /// <summary>
        /// As with the other publisher action, there is no PlayFab ID output.
        /// </summary>
        [ActionSection("Response Properties")]
        [ArrayEditor(VariableType.String)]
        [Tooltip("User specific data for this title. Key (String) of Key-Value Pair (Read Only)")]
        public FsmArray Data_Keys;

        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.ServerModels.UserDataRecord))]
        [Tooltip("User specific data for this title. Value (UserDataRecord) of Key-Value Pair. Data stored for the specified user data key. (Read Only)")]
        public FsmArray Data_Values;

        [Tooltip("Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data.")]
        public FsmInt DataVersion;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // null by default; filled only when keys has at least one entry.
            List<string> keysTemp = null;

            if(keys.Values.Length > 0)
            {
                // A non-string[] backing array makes the cast null and the List constructor throw
                // ArgumentNullException.
                keysTemp = new List<string>(keys.Values as string[]);
            }

            GetUserDataRequest getUserDataRequest = new GetUserDataRequest
            {
                Keys = keysTemp,
                PlayFabId = playfabID.Value,
                IfChangedFromDataVersion = System.Convert.ToUInt32(ifChangedFromDataVersion.Value)
            };

            // Asynchronous; OnEnter returns without calling Finish.
            PlayFabServerAPI.GetUserPublisherData(getUserDataRequest,
            result =>
            {
                // Keys and values come from the same dictionary, so Data_Keys[i] names the record
                // wrapped in Data_Values[i].
                List<string> tempKeys = new List<string>(result.Data.Keys);
                Data_Keys.Values = tempKeys.ToArray();

                List<PlayFab.ServerModels.UserDataRecord> tempValues = new List<PlayFab.ServerModels.UserDataRecord>(result.Data.Values);
                // Sized from the value count, so an empty dictionary leaves both outputs as empty
                // arrays.
                WeltaLin.ServerModels.UserDataRecord[] userDataTemp = new WeltaLin.ServerModels.UserDataRecord[tempValues.Count];

                for (int i = 0; i < tempValues.Count; i++)
                {
                    userDataTemp[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.UserDataRecord>();
                    userDataTemp[i].userDataRecord = tempValues[i];
                }

                Data_Values.Values = userDataTemp;

                // Convert.ToInt32 throws OverflowException above int.MaxValue.
                DataVersion.Value = System.Convert.ToInt32(result.DataVersion);

                if (log)
                {
                    Debug.Log("PVUELog - Getting User Publisher Data was successful (Server)!");
                }

                // Only reached on success.
                base.Finish();
            },
            errorCall =>
            {
                Debug.Log("PVUELog - There was an error Getting User Publisher Data (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                // Sent for any failure of this call.
                Fsm.Event(errorEvent);
            });
        }
    }

    // Get User Publisher Read Only Data
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Retrieves the publisher-specific custom data for the user which can only be read by the client.")]
    public class PVUEActionsServerGetUserPublisherReadOnlyData : FsmStateAction
    {
        /// <summary>
        /// Unlike the other publisher actions, this one marks the ID RequiredField and also returns
        /// the ID in thePlayfabID.
        /// </summary>
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;

        /// <summary>
        /// An empty array is sent as null Keys, as in the other publisher actions.
        /// </summary>
        [ArrayEditor(VariableType.String)]
        [Tooltip("Specific keys to search for in the custom data.")]
        public FsmArray keys;

        /// <summary>
        /// Must be zero or more, or Convert.ToUInt32 throws OverflowException in OnEnter.
        /// </summary>
        [Tooltip("The version that currently exists according to the caller. The call will return the data for all of the keys if the version in the system is greater than this.")]
        public FsmInt ifChangedFromDataVersion;

        /// <summary>
        /// Set from result.PlayFabId on success.
        /// </summary>
        [ActionSection("Response Properties")]
        [Tooltip("PlayFab unique identifier of the user whose custom data is being returned. (Read Only)")]
        public FsmString thePlayfabID;

        [Tooltip("Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data. (Read Only)")]
        public FsmInt DataVersion;

        [ArrayEditor(VariableType.String)]
        [Tooltip("User specific data for this title. Key (String) of Key-Value Pair (Read Only)")]
        public FsmArray Data_Keys;

        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.ServerModels.UserDataRecord))]
        [Tooltip("User specific data for this title. Value (UserDataRecord) of Key-Value Pair. Data stored for the specified user data key. (Read Only)")]
        public FsmArray Data_Values;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            List<string> keysTemp = null;

            // Reading Length requires keys.Values to be non-null.
            if(keys.Values.Length > 0)
            {
                keysTemp = new List<string>(keys.Values as string[]);
            }

            GetUserDataRequest getUserDataRequest = new GetUserDataRequest
            {
                Keys = keysTemp,
                PlayFabId = playfabID.Value,
                IfChangedFromDataVersion = System.Convert.ToUInt32(ifChangedFromDataVersion.Value)
            };

            // Sent to GetUserPublisherReadOnlyData with the shared GetUserDataRequest type.
            PlayFabServerAPI.GetUserPublisherReadOnlyData(getUserDataRequest,
            result =>
            {
                // The echoed ID is written before the data outputs.
                thePlayfabID.Value = result.PlayFabId;
                List<string> tempKeys = new List<string>(result.Data.Keys);
                Data_Keys.Values = tempKeys.ToArray();

                List<PlayFab.ServerModels.UserDataRecord> tempValues = new List<PlayFab.ServerModels.UserDataRecord>(result.Data.Values);
                WeltaLin.ServerModels.UserDataRecord[] userDataTemp = new WeltaLin.ServerModels.UserDataRecord[tempValues.Count];

                for (int i = 0; i < tempValues.Count; i++)
                {
                    // Each wrapper is a new ScriptableObject holding the SDK record.
                    userDataTemp[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.UserDataRecord>();
                    userDataTemp[i].userDataRecord = tempValues[i];
                }

                Data_Values.Values = userDataTemp;

                // Throws OverflowException for a version above int.MaxValue.
                DataVersion.Value = System.Convert.ToInt32(result.DataVersion);

                if (log)
                {
                    Debug.Log("PVUELog - Getting User Publisher Read-Only Data was successful (Server)!");
                }

                // All outputs are set before Finish.
                base.Finish();
            },
            errorCall =>
            {
                Debug.Log("PVUELog - There was an error Getting User Publisher Read-Only Data (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                // The action is not finished here; errorEvent carries control on.
                Fsm.Event(errorEvent);
            });
        }
    }
}
