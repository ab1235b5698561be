using HutongGames.PlayMaker;
using PlayFab.AdminModels;
using WeltaLin.AdminModels;
using UnityEngine;
#if UNITY_2019_3_OR_NEWER && !CONDITIONAL_EXPRESSION_ENABLE_IL2CPP
using ConditionalExpression;
#endif //UNITY_2019_3_OR_NEWER && !CONDITIONAL_EXPRESSION_ENABLE_IL2CPP

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Returns all Player Shared Secret Keys including disabled and expired.")]
    public class PVUEActionsAdminGetPlayerSharedSecrets : FsmStateAction
    {
        [ActionSection("Response Properties")]

        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.AdminModels.SharedSecret), "", 0, 0, 65536)]
        [Tooltip("The player shared secret to use when calling Client/GetTitlePublicKey. (Read Only)")]
        public FsmArray sharedSecrets;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;




        public override void OnEnter()
        {
            var request = new GetPlayerSharedSecretsRequest();
            PlayFab.PlayFabAdminAPI.GetPlayerSharedSecrets(request,
            result =>
            {
                WeltaLin.AdminModels.SharedSecret[] tmpSharedSecrets = new WeltaLin.AdminModels.SharedSecret[result.SharedSecrets.Count];
                for (int i = 0; i < result.SharedSecrets.Count; i++)
                {
                    tmpSharedSecrets[i] = ScriptableObject.CreateInstance<WeltaLin.AdminModels.SharedSecret>();
                    tmpSharedSecrets[i].sharedSecret = result.SharedSecrets[i];
                }
                sharedSecrets.Values = tmpSharedSecrets;
                if (log == true)
                {
                    Debug.Log("PVUELog - Getting Player Shared Secrets was successful!");
                }
                Finish();
            },
            (errorCall) =>
            {
                Debug.Log("PVUELog - There was an error Getting Player Shared Secrets! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
