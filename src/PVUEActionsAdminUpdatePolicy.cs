/*
 * Updates a title policy through the PlayFab Admin API and reads back the policy the service
 * reports afterwards. Input statements are PermissionStatement wrappers from WeltaLin.AdminModels;
 * the action unwraps them into a PlayFab list and sends that list with the policy name and the
 * overwrite flag. On success each returned statement is wrapped in a new ScriptableObject for
 * statementsResult. On failure the error code goes into error and errorEvent fires instead of
 * Finish.
 */
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;
using PlayFab;
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Changes a policy for a title.")]
    public class PVUEActionsAdminUpdatePolicy : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [Tooltip("Whether to overwrite or append to the existing policy.")]
        public bool overwritePolicy;
        [Tooltip("The name of the policy being updated. Only supported name is 'ApiPolicy'.")]
        public FsmString policyName;
        [UIHint(UIHint.Variable)]
        [Tooltip("The new statements to include in the policy.")]
        [ArrayEditor(typeof(PermissionStatement))]
        public FsmArray statements;

        [ActionSection("Response Properties")]
        [Tooltip("The name of the policy to read. (Read Only)")]
        public FsmString policyNameResult;
        [UIHint(UIHint.Variable)]
        [Tooltip("The statements included in the new version of the policy. (Read Only)")]
        [ArrayEditor(typeof(PermissionStatement))]
        public FsmArray statementsResult;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // The FSM array is expected to hold PermissionStatement wrappers.
            PermissionStatement[] statementsResults = statements.Values as PermissionStatement[];
            List<PlayFab.AdminModels.PermissionStatement> statementsResultsResults = new List<PlayFab.AdminModels.PermissionStatement>();

            // Order is kept while unwrapping, so the first wrapper in statements becomes the first
            // PlayFab statement sent.
            for (int i = 0; i < statementsResults.Length; i++)
            {
                statementsResultsResults.Add(statementsResults[i].permissionStatement);
            }

            // overwritePolicy is a plain bool set in the action's settings. Per its tooltip, false
            // appends the sent statements to the existing policy and true replaces the policy with
            // them.
            var request = new PlayFab.AdminModels.UpdatePolicyRequest
            {
                OverwritePolicy = overwritePolicy,
                PolicyName = policyName.Value,
                Statements = statementsResultsResults
            };

            PlayFabAdminAPI.UpdatePolicy(request,
                (PlayFab.AdminModels.UpdatePolicyResponse result) =>
                {
                    // Both result fields come from the response, so statementsResult shows the
                    // policy after the update. When appending, that can be more statements than
                    // were sent.
                    policyNameResult.Value = result.PolicyName;

                    // statementsResult receives new wrapper objects, never the input wrappers,
                    // even for statements that did not change.
                    PermissionStatement[] _statements = new PermissionStatement[result.Statements.Count];
                    for (int i = 0; i < result.Statements.Count; i++)
                    {
                        _statements[i] = ScriptableObject.CreateInstance<PermissionStatement>();
                        _statements[i].permissionStatement = result.Statements[i];
                    }
                    statementsResult.Values = _statements;

                    if (log) Debug.Log("PVUELog - Updating Policy was successful!");
                    Finish();
                },
                (PlayFabError errorCall) =>
                {
                    Debug.Log("PVUELog - There was an error Updating Policy! The error is: '" + errorCall.Error + "'!");
                    error.Value = errorCall.Error.ToString();
                    Fsm.Event(errorEvent);
                }
            );
        }
    }
}
