/*
 * Uploads Cloud Script source as a new revision through the PlayFab admin API, optionally
 * publishing it, and stores the new revision and version numbers. The files come from two parallel
 * FsmArrays, names and contents, which OnEnter pairs by index into CloudScriptFile objects before
 * building the request. Results are written only in the success callback, and failures store the
 * error text and fire errorEvent.
 */
using System.Collections.Generic;
using UnityEngine;
using HutongGames.PlayMaker.Actions;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Creates a new Cloud Script revision and uploads source code to it. Note that at this time, only one file should be submitted in the revision.")]
    public class PVUEActionsAdminUpdateCloudScript : FsmStateAction
    {

        [ActionSection("Request Properties")]
        [Tooltip("PlayFab user ID of the developer initiating the request.")]
        public FsmString developerPlayFabId;
        [RequiredField]
        [ArrayEditor(VariableType.String)]
        [Tooltip("List of Cloud Script files in this revision. Contents of the Cloud Script javascript. Must be string-escaped javascript. Must have at least one file.")]
        public FsmArray Files_FileContents;
        [RequiredField]
        [ArrayEditor(VariableType.String)]
        [Tooltip("List of Cloud Script files in this revision. Name of the javascript file. These names are not used internally by the server, they are only for developer organizational purposes. Must have at least one file.")]
        public FsmArray Files_FileNames;
        [RequiredField]
        [Tooltip("Immediately publish the new revision")]
        public FsmBool publish;

        [ActionSection("Response Properties")]
        [RequiredField]
        [Tooltip("New revision number created. (Read Only)")]
        public FsmInt revision;
        [RequiredField]
        [Tooltip("Cloud Script version updated. (Read Only)")]
        public FsmInt version;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
           
            // The names array sets the file count, and the contents array is read at the same
            // indices, so it needs at least as many entries or indexing throws. Extra contents
            // entries are ignored. For example, two names and two contents produce files 0 and 1
            // in that order.
            CloudScriptFile[] cloudScriptFileVar = new CloudScriptFile[Files_FileNames.Length];
            for (int i = 0; i < cloudScriptFileVar.Length; i++)
            {
                cloudScriptFileVar[i] = new CloudScriptFile();
                // The as-casts give null for an entry that is not a string, instead of throwing.
                cloudScriptFileVar[i].FileContents = Files_FileContents.Values[i] as string;
                cloudScriptFileVar[i].Filename = Files_FileNames.Values[i] as string;
            }

            var request = new UpdateCloudScriptRequest
            {
                // Request Properties
                DeveloperPlayFabId = developerPlayFabId.Value,
                Files = new List<CloudScriptFile>(cloudScriptFileVar),
                Publish = publish.Value
            };

            PlayFabAdminAPI.UpdateCloudScript(request,
            (result) =>
            {

                // Version and revision come from the reply and are cast to int for the FsmInt
                // outputs.
                version.Value = (int)result.Version;
                revision.Value = (int)result.Revision;

                if (log == true)
                {
                    Debug.Log("PVUELog - Updating Cloud Script was successful!");
                }
                Finish();
            },
            (errorCall) =>
            {
                // This line logs regardless of the log flag, and Finish is not called on this
                // path.
                Debug.Log("PVUELog - There was an error Updating Cloud Revision! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
