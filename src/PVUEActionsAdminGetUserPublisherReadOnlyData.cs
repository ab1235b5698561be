/*
 * Reads a user's publisher data through PlayFab's admin GetUserPublisherReadOnlyData call, as a
 * PlayMaker action. OnEnter sends the PlayFab ID, the caller's known data version, and a key list
 * only when keys is non-empty. The asynchronous success callback writes the returned user ID,
 * splits the data dictionary into parallel key and value arrays, stores the data version and calls
 * Finish. The failure callback stores the error text and sends errorEvent.
 */
using System;
using UnityEngine;
using HutongGames.PlayMaker;
using Response = PlayFab.AdminModels;
using UserDataRecord = WeltaLin.AdminModels.UserDataRecord;
using System.Collections.Generic;

namespace HutongGames.PlayMaker.Actions
{
  [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
  [Tooltip("Retrieves the publisher-specific custom data for the user which can only be read by the client.")]
  public class PVUEActionsAdminGetUserPublisherReadOnlyData : FsmStateAction
  {
    [ActionSection("Request Properties")]
    [RequiredField]
    [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
    public FsmString playfabID; //Required

    [Tooltip("Specific keys to search for in the custom data.")]
    [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
    public FsmArray keys; //Optional

    [Tooltip("The version that currently exists according to the caller. The call will return the data for all of the keys if the version in the system is greater than this.")]
    public FsmInt ifChangedFromDataVersion; //Optional

    [ActionSection("Response Properties")]
    [Tooltip("PlayFab unique identifier of the user whose custom data is being returned. (Read Only)")]
    public FsmString thePlayfabID; //Response

    [Tooltip("Indicates the current version of the data that has been set. This is incremented with every set call for that type of" +
      " data (read-only, internal, etc). This version can be provided in Get calls to find updated data. (Read Only)")]
    public FsmInt DataVersion; //Response

    [Tooltip("User specific data for this title. Key (String) of Key-Value Pair (Read Only)")]
    [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
    public FsmArray Data_Keys; //Response

    [Tooltip("User specific data for this title. Value (UserDataRecord) of Key-Value Pair. Data stored for the specified user data key. (Read Only)")]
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
      Response.GetUserDataRequest request = new Response.GetUserDataRequest();
      List<string> keyList = null;

      // An empty keys array leaves request.Keys null rather than an empty list. A non-empty one
      // must be a string array, or the as-cast yields null and the List constructor throws
      // ArgumentNullException.
      if (keys.Values.Length > 0)
      {
        keyList = new List<string>(keys.Values as string[]);
      }

      request.Keys = keyList;
      request.PlayFabId = playfabID.Value;
      request.IfChangedFromDataVersion = Convert.ToUInt32(ifChangedFromDataVersion.Value);

      // Both callbacks run when the reply arrives, after OnEnter has returned, so outputs keep
      // their old values until then.
      PlayFab.PlayFabAdminAPI.GetUserPublisherReadOnlyData(request, (result) =>
      {
        thePlayfabID.Value = result.PlayFabId;
      //Returned Data

      var theKeys = new List<string>(result.Data.Keys);
        // Keys and Values of one dictionary enumerate in matching order, which keeps Data_Keys and
        // Data_Values aligned by index.
        Data_Keys.Values = theKeys.ToArray();

        var theValues = new List<Response.UserDataRecord>(result.Data.Values);
        // There is one wrapper slot per returned record; for example, two keys give a two-element
        // array.
        UserDataRecord[] udrList = new UserDataRecord[theValues.Count];

        for (int i = 0; i < theValues.Count; i++)
        {
          // A new ScriptableObject per record lets it be stored in the FsmArray of Unity objects.
          udrList[i] = ScriptableObject.CreateInstance<UserDataRecord>();
          udrList[i].userDataRecord = theValues[i];
        }

        Data_Values.Values = udrList;

        // Convert.ToInt32 throws OverflowException if the returned version is above int.MaxValue.
        DataVersion.Value = Convert.ToInt32(result.DataVersion);

        if (log) { Debug.Log("PVUELog - Getting User Publisher Read-Only Data was successful!"); }

        Finish();
      }, (errorCall) =>
      {
        Debug.Log("PVUELog - There was an error Getting User Publisher Read-Only Data! The error is: '" + errorCall.Error + "'!");

        error.Value = errorCall.Error.ToString();
        // Finish is not called on failure, so leaving the state depends on errorEvent.
        Fsm.Event(errorEvent);
      });
    }
  }
}
