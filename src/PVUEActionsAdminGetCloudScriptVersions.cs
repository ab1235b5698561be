/*
 * Lists every Cloud Script version of the title through the PlayFab admin API and writes the reply
 * into three parallel integer arrays, with one entry per version. The request carries no
 * parameters. On success the arrays are replaced and the action finishes. On failure the error
 * text is stored and errorEvent is fired.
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
    [Tooltip("Lists all the current cloud script versions. For each version, information about the current published and latest revisions is also listed.")]
    public class PVUEActionsAdminGetCloudScriptVersions : FsmStateAction
    {

        [ActionSection("Response Properties")]
        [ArrayEditor(VariableType.Int)]
        [Tooltip("List of versions. Most recent revision for this Cloud Script version. (Read Only)")]
        public FsmArray Versions_LatestRevision; // Versions_LatestRevision = Versions[i].LatestRevision
        [ArrayEditor(VariableType.Int)]
        [Tooltip("List of versions. Published code revision for this Cloud Script version. (Read Only)")]
        public FsmArray Versions_PublishedRevision; // Versions_PublishedRevision = Versions[i].PublishedRevision
        [ArrayEditor(VariableType.Int)]
        [Tooltip("List of versions. Version number. (Read Only)")]
        public FsmArray Versions_Version; // Versions_Version = Versions[i].Version

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {

            // The request object is empty because the call takes no filters.
            var request = new GetCloudScriptVersionsRequest
            {

            };

            PlayFabAdminAPI.GetCloudScriptVersions(request,
            (result) =>
            {

                // All three arrays get the same length, so index i in each refers to the same
                // version. For example, a reply with two versions fills indices 0 and 1 of the
                // latest-revision, published-revision and version arrays.
                Versions_LatestRevision.Values = new object[result.Versions.Count];
                Versions_PublishedRevision.Values = new object[result.Versions.Count];
                Versions_Version.Values = new object[result.Versions.Count];

                for (int i = 0; i < result.Versions.Count; i++)
                {

                    // The numbers are stored boxed as object, because FsmArray.Values is an object
                    // array even though the inspector shows int.
                    Versions_LatestRevision.Values[i] = result.Versions[i].LatestRevision;
                    Versions_PublishedRevision.Values[i] = result.Versions[i].PublishedRevision;
                    Versions_Version.Values[i] = result.Versions[i].Version;
                }

                if (log == true)
                {
                    Debug.Log("PVUELog - Getting Cloud Script Versions was successful!");
                }
                Finish();
            },
            (errorCall) =>
            {
                // This line logs regardless of the log flag. Finish is not called, so errorEvent
                // carries the state machine forward.
                Debug.Log("PVUELog - There was an error Getting Cloud Script Versions! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
