/*
 * Reads a user's publisher data through PlayFab's admin GetUserPublisherData call, as a PlayMaker
 * action. OnEnter builds the request, sending a key list only when keys is non-empty, plus the
 * PlayFab ID and the caller's known data version. The asynchronous success callback splits the
 * returned dictionary into parallel key and value arrays, stores the data version and calls
 * Finish. The failure callback stores the error text and sends errorEvent. No user ID is read back
 * from the result.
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
  [Tooltip("Retrieves the publisher-specific custom data for the user which is readable and writable by the client.")]
  public class PVUEActionsAdminGetUserPublisherData : FsmStateAction
  {
    [ActionSection("Request Properties")]
    [Tooltip("Specific keys to search for in the custom data. Leave null to get all keys.")]
    [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
    public FsmArray keys; //Optional

    [Tooltip("Unique PlayFab identifier of the user whose info is being requested. Optional, defaults to the authenticated user if no other lookup identifier set.")]
    public FsmString playfabID; //Required

    [Tooltip("The version that currently exists according to the caller. The call will return the data for all of the keys if the version in the system is greater than this.")]
    public FsmInt ifChangedFromDataVersion; //Optional

    [ActionSection("Response Properties")]
    [Tooltip("User specific data for this title. Key (String) of Key-Value Pair (Read Only)")]
    [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
    public FsmArray Data_Keys; //Response

    [Tooltip("User specific data for this title. Value (UserDataRecord) of Key-Value Pair. Data stored for the specified user data key. (Read Only)")]
    [UIHint(UIHint.Variable)]
    [ArrayEditor(typeof(UserDataRecord), "", 0, 0, 65536)]
    public FsmArray Data_Values; //Response

    [Tooltip("Indicates the current version of the data that has been set. This is incremented with every set call for that type of" +
      " data (read-only, internal, etc). This version can be provided in Get calls to find updated data.")]
    public FsmInt DataVersion; //Response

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

      // With zero keys, request.Keys stays null instead of becoming an empty list. Otherwise keys
      // must be a string array, because the as-cast yields null and the List constructor throws.
      if (keys.Values.Length > 0)
      {
        keyList = new List<string>(keys.Values as string[]);
      }

      request.Keys = keyList;
      request.PlayFabId = playfabID.Value;
      request.IfChangedFromDataVersion = Convert.ToUInt32(ifChangedFromDataVersion.Value);

      // Both callbacks run when the reply arrives, after OnEnter has returned.
      PlayFab.PlayFabAdminAPI.GetUserPublisherData(request, (result) =>
      {
      //Returned Data

      var theKeys = new List<string>(result.Data.Keys);
        // Keys and Values of one dictionary enumerate in matching order, so the two output arrays
        // line up by index.
        Data_Keys.Values = theKeys.ToArray();

        var theValues = new List<Response.UserDataRecord>(result.Data.Values);
        // The array is sized to the record count; for example, no returned keys give an empty
        // array that replaces the old contents.
        UserDataRecord[] udrList = new UserDataRecord[theValues.Count];

        for (int i = 0; i < theValues.Count; i++)
        {
          // Each record is wrapped in a new ScriptableObject so the FsmArray of Unity objects can
          // hold it.
          udrList[i] = ScriptableObject.CreateInstance<UserDataRecord>();
          udrList[i].userDataRecord = theValues[i];
        }

        Data_Values.Values = udrList;

        // Convert.ToInt32 throws OverflowException if the returned version is above int.MaxValue.
        DataVersion.Value = Convert.ToInt32(result.DataVersion);

        if (log) { Debug.Log("PVUELog - Getting User Publisher Data was successful!"); }

        Finish();
      }, (errorCall) =>
      {
        Debug.Log("PVUELog - There was an error Getting User Publisher Data! The error is: '" + errorCall.Error + "'!");

        error.Value = errorCall.Error.ToString();
        // No Finish call here, so leaving the state depends on errorEvent.
        Fsm.Event(errorEvent);
      });
    }
  }
}
