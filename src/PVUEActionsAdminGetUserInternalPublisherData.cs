/*
 * Reads a user's publisher data through PlayFab's admin GetUserPublisherInternalData call, as a
 * PlayMaker action. OnEnter sends the key list only when keys is non-empty, along with the PlayFab
 * ID and the caller's known data version. The asynchronous success callback fills parallel key and
 * value arrays, stores the data version and calls Finish. The failure callback stores the error
 * text and sends errorEvent. Unlike the returned data, no user ID is read back.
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
  [Tooltip("Retrieves the publisher-specific custom data for the user which cannot be accessed by the client.")]

  public class PVUEActionsAdminGetUserInternalPublisherData : FsmStateAction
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
    [Tooltip("User specific data for this title. Key of Key-Value Pair (Read Only)")]
    [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
    public FsmArray Data_Keys; //Response

    [Tooltip("User specific data for this title. Value of Key-Value Pair. Data stored for the specified user data key. (Read Only)")]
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

      // An empty keys array leaves request.Keys null rather than an empty list. A non-empty one
      // must be a string array, or the as-cast yields null and the List constructor throws.
      if (keys.Values.Length > 0)
      {
        keyList = new List<string>(keys.Values as string[]);
      }

      request.Keys = keyList;
      request.PlayFabId = playfabID.Value;
      request.IfChangedFromDataVersion = Convert.ToUInt32(ifChangedFromDataVersion.Value);

      // Both callbacks run when the reply arrives, after OnEnter has returned.
      PlayFab.PlayFabAdminAPI.GetUserPublisherInternalData(request, (result) =>
      {
      //Returned Data

      var theKeys = new List<string>(result.Data.Keys);
        // Keys and Values of one dictionary enumerate in matching order, so Data_Keys and
        // Data_Values line up by index.
        Data_Keys.Values = theKeys.ToArray();

        var theValues = new List<Response.UserDataRecord>(result.Data.Values);
        // The array is sized to the record count; for example, three returned keys give three
        // wrappers.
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

        if (log) { Debug.Log("PVUELog - Getting User Publisher Internal Data was successful!"); }

        Finish();
      }, (errorCall) =>
      {
        Debug.Log("PVUELog - There was an error Getting User Publisher Internal Data! The error is: '" + errorCall.Error + "'!");

        error.Value = errorCall.Error.ToString();
        // Finish is not called on failure, so leaving the state depends on errorEvent.
        Fsm.Event(errorEvent);
      });
    }
  }
}
