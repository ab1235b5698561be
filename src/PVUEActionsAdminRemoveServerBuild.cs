using HutongGames.PlayMaker;
using PlayFab.AdminModels;
using UnityEngine;
#if UNITY_2019_3_OR_NEWER && !CONDITIONAL_EXPRESSION_ENABLE_IL2CPP
using ConditionalExpression;
#endif //UNITY_2019_3_OR_NEWER && !CONDITIONAL_EXPRESSION_ENABLE_IL2CPP

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Removes the game server executable specified from the set of those a client is permitted to request in a call to StartGame.")]
    public class PVUEActionsAdminRemoveServerBuild : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Unique identifier of the previously uploaded build executable to be removed.")]
        public FsmString buildID;
        
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;




        public override void OnEnter()
        {
            var request = new RemoveServerBuildRequest { BuildId = buildID.Value };
            PlayFab.PlayFabAdminAPI.RemoveServerBuild(request,
            result =>
            {
                if (log == true)
                {
                    Debug.Log("PVUELog - Removing Server Build Info was successful!");
                }
                Finish();
            },
            (errorCall) =>
            {
                Debug.Log("PVUELog - There was an error Removing Server Build Info! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
