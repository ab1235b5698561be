/*
 * Fetches one Cloud Script revision through the PlayFab admin API and spreads the reply over
 * PlayMaker variables: the creation time as text, the publish flag, the revision and version
 * numbers, and the revision's files as two parallel string arrays. Request fields left as None are
 * sent as null so the server picks its default. Outputs are written only inside the success
 * callback, so they keep their old values until the call returns. Errors are logged, copied to
 * error and raised through errorEvent.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Gets the contents and information of a specific Cloud Script revision.")]
    public class PVUEActionsAdminGetCloudScriptRevision : FsmStateAction
    {

        [ActionSection("Request Properties")]
        [Tooltip("Revision number. If left null, defaults to the latest revision.")]
        public FsmInt revision; // Nullable<int> Revision
        [Tooltip("Version number. If left null, defaults to the latest version.")]
        public FsmInt version; // Nullable<int> Version

        [ActionSection("Response Properties")]
        [RequiredField]
        [Tooltip("Time this revision was created. (Read Only)")]
        public FsmString createdAt; // DateTime CreatedAt
        [Tooltip("List of Cloud Script files in this revision. Contents of the Cloud Script javascript. Must be string-escaped javascript. (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray Files_FileContents; // Files_FileContents = Files[i].FileContents
        [Tooltip("List of Cloud Script files in this revision. Name of the javascript file. These names are not used internally by the server, they are only for developer organizational purposes. (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray Files_FileNames; // Files_FileNames = Files[i].Filename
        [RequiredField]
        [Tooltip("True if this is the currently published revision. (Read Only)")]
        public FsmBool isPublished; // bool IsPublished
        [RequiredField]
        [Tooltip("Revision number. (Read Only)")]
        public FsmInt revisionResult; // int Revision
        [RequiredField]
        [Tooltip("Version number. (Read Only)")]
        public FsmInt versionResult; // int Version

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {

            var request = new GetCloudScriptRevisionRequest
            {
                // Request Properties
                Revision = revision.IsNone ? (int?)null : revision.Value,
                Version = version.IsNone ? (int?)null : version.Value
            };

            PlayFabAdminAPI.GetCloudScriptRevision(request,
            (result) =>
            {

                // Response Properties
                createdAt.Value = result.CreatedAt.ToString();
                // Both arrays are resized to the file count before filling, so entry i of the
                // contents array and entry i of the names array describe the same file. An empty
                // file list leaves both arrays empty.
                Files_FileContents.Values = new object[result.Files.Count];
                Files_FileNames.Values = new object[result.Files.Count];

                // Linked Variable Response Results
                for (int i = 0; i < result.Files.Count; i++)
                {
                    // The as-object casts only box the strings so they fit the object array behind
                    // FsmArray.Values.
                    Files_FileContents.Values[i] = result.Files[i].FileContents as object;
                    Files_FileNames.Values[i] = result.Files[i].Filename as object;
                }

                isPublished.Value = result.IsPublished;
                revision.Value = (int)result.Revision;
                versionResult.Value = (int)result.Version;
                revisionResult.Value = (int)result.Revision;

                // The success message is printed only when log is on, but the error message below
                // is printed every time.
                if (log == true)
                {
                    Debug.Log("PVUELog - Getting Cloud Script Revision was successful!");
                }
                Finish();
            },
            (errorCall) =>
            {
                Debug.Log("PVUELog - There was an error Getting Cloud Script Revision! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
