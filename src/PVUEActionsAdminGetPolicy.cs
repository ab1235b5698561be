/*
 * Reads a named title policy through the PlayFab Admin API and returns its name and permission
 * statements to the FSM. The request is sent from OnEnter, and the state waits for a callback. On
 * success the action stores the returned policy name and an array of PermissionStatement wrappers,
 * one new ScriptableObject per statement, then finishes. On failure it writes the error code to
 * error and fires errorEvent without finishing.
 */
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;
using PlayFab;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Gets the requested policy.")]
    public class PVUEActionsAdminGetPolicy : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [Tooltip("The name of the policy to read. Only supported name is 'ApiPolicy'.")]
        public FsmString policyName;

        [ActionSection("Response Properties")]
        [Tooltip("The name of the policy to read. (Read Only)")]
        public FsmString policyNameResult;
        [UIHint(UIHint.Variable)]
        [Tooltip("The Permission Statements results. (Read Only)")]
        [ArrayEditor(typeof(PermissionStatement))]
        public FsmArray statements;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            var request = new PlayFab.AdminModels.GetPolicyRequest
            {
                PolicyName = policyName.Value
            };

            PlayFabAdminAPI.GetPolicy(request,
                (PlayFab.AdminModels.GetPolicyResponse result) =>
                {
                    // The name comes from the response, not from the request field.
                    policyNameResult.Value = result.PolicyName;

                    // Each wrapper holds its PlayFab statement in permissionStatement, the same
                    // field the UpdatePolicy action reads. This output array can therefore be
                    // passed straight to that action's statements input.
                    PermissionStatement[] _statements = new PermissionStatement[result.Statements.Count];
                    for (int i = 0; i < result.Statements.Count; i++)
                    {
                        // Wrappers are ScriptableObjects, so they are built with CreateInstance;
                        // new ones are made on every successful call.
                        _statements[i] = ScriptableObject.CreateInstance<PermissionStatement>();
                        _statements[i].permissionStatement = result.Statements[i];
                    }
                    statements.Values = _statements;

                    if (log) Debug.Log("PVUELog - Getting Policy was successful!");
                    Finish();
                },
                (PlayFabError errorCall) =>
                {
                    // This line is written even when log is off.
                    Debug.Log("PVUELog - There was an error Getting Policy! The error is: '" + errorCall.Error + "'!");
                    error.Value = errorCall.Error.ToString();
                    Fsm.Event(errorEvent);
                }
            );
        }
    }
}
