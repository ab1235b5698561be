/*
 * Reads a user's title data through PlayFab's admin GetUserData call, as a PlayMaker action.
 * OnEnter builds the request from the keys array, the PlayFab ID and the caller's known data
 * version. The request runs asynchronously. On success, the callback writes the returned user ID
 * and splits the data dictionary into parallel key and value arrays. It then stores the data
 * version and calls Finish. On failure, it stores the error text and sends errorEvent.
 */
using System;
using UnityEngine;
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;
using Response = PlayFab.AdminModels;
using System.Collections.Generic;

namespace HutongGames.PlayMaker.Actions
{
  [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
  [Tooltip("Retrieves the title-specific custom data for the user which is readable and writable by the client.")]
  public class PVUEActionsAdminGetUserData : FsmStateAction
  {
    [ActionSection("Request Properties")]
    [RequiredField]
    [Tooltip("Unique PlayFab identifier of the user whose info is being requested. Optional, defaults to the authenticated user if no other lookup identifier set.")]
    public FsmString playfabID; //Required

    [Tooltip("Specific keys to search for in the custom user data.")]
    [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
    public FsmArray keys; //Optional

    /// <summary>
    /// This is converted to uint when the request is built, so it must be zero or more; a negative
    /// value makes Convert.ToUInt32 throw OverflowException.
    /// </summary>
    [Tooltip("The version that currently exists according to the caller. The call will return the data for all of the keys if the version in the system is greater than this.")]
    public FsmInt ifChangedFromDataVersion; //Optional

    [ActionSection("Response Properties")]
    [Tooltip("PlayFab unique identifier of the user whose custom data is being returned. (Read Only)")]
    public FsmString thePlayfabID; //Response

    [Tooltip("Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data.. (Read Only)")]
    public FsmInt dataVersion;

    [Tooltip("User specific data for this title. Key (String)nof Key-Value Pair.(Read Only)")]
    [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
    public FsmArray Data_Keys; //Response

    [Tooltip("User specific data for this title. Value (UserDataRecord) of Key-Value Pair. (Read Only)")]
    [UIHint(UIHint.Variable)]
    [ArrayEditor(typeof(UserDataRecord), "", 0, 0, 65536)]
    public FsmArray Data_Values; //Response

    [ActionSection("Miscellaneous Properties")]
    [Tooltip("Gets the error string fired.")]
    public FsmString error;

    [Tooltip("Turn on the provide the debug info.")]
    public bool log;

    [Tooltip("Fire this event when a Login error is received.")]
    public FsmEvent errorEvent;

    public override void OnEnter()
    {
      // keys must hold a string array, because the as-cast otherwise yields null and the List
      // constructor throws ArgumentNullException. An empty array is sent as an empty list, not as
      // null.
      var keyList = new List<string>(keys.Values as string[]);

      Response.GetUserDataRequest request = new Response.GetUserDataRequest
      {
        Keys = keyList,
        PlayFabId = playfabID.Value,
        IfChangedFromDataVersion = Convert.ToUInt32(ifChangedFromDataVersion.Value)
      };

      // Both lambdas run later, when the reply arrives, so the response fields keep their old
      // values until then.
      PlayFab.PlayFabAdminAPI.GetUserData(request, (result) =>
      {
        thePlayfabID.Value = result.PlayFabId;
      //Returned Data

      var theKeys = new List<string>(result.Data.Keys);
        // A dictionary's Keys and Values enumerate in matching order, which keeps Data_Keys and
        // Data_Values aligned entry for entry.
        Data_Keys.Values = theKeys.ToArray();

        var theValues = new List<Response.UserDataRecord>(result.Data.Values);
        // There is one slot per returned record; for example, two keys give a two-element array of
        // wrappers.
        UserDataRecord[] udrList = new UserDataRecord[theValues.Count];

        for (int i = 0; i < theValues.Count; i++)
        {
          // Each PlayFab record is wrapped in a new ScriptableObject so the FsmArray of Unity
          // objects can hold it.
          udrList[i] = ScriptableObject.CreateInstance<UserDataRecord>();
          udrList[i].userDataRecord = theValues[i];
        }

        Data_Values.Values = udrList;

        // Convert.ToInt32 throws OverflowException if the returned version is above int.MaxValue.
        dataVersion.Value = Convert.ToInt32(result.DataVersion);

        if (log) { Debug.Log("PVUELog - Getting User Data was successful!"); }

        Finish();
      },
      (errorCall) =>
      {
        Debug.Log("PVUELog - There was an error Getting User Data! The error is: '" + errorCall.Error + "'!");

        error.Value = errorCall.Error.ToString();
        // Finish is not called on failure, so leaving the state depends on errorEvent.
        Fsm.Event(errorEvent);
      });
    }
  }
}
