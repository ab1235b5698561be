using HutongGames.PlayMaker;
using PlayFab.AdminModels;
using WeltaLin.AdminModels;
using System;
using UnityEngine;
#if UNITY_2019_3_OR_NEWER && !CONDITIONAL_EXPRESSION_ENABLE_IL2CPP
using ConditionalExpression;
#endif //UNITY_2019_3_OR_NEWER && !CONDITIONAL_EXPRESSION_ENABLE_IL2CPP

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Retrieves the build details for all game server executables which are currently defined for the title.")]
    public class PVUEActionsAdminListServerBuilds : FsmStateAction
    {
        [ActionSection("Response Properties")]

        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.AdminModels.GetServerBuildInfoResult), "", 0, 0, 65536)]
        [Tooltip("Array of uploaded game server builds. (Read Only)")]
        public FsmArray builds;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;




        public override void OnEnter()
        {
            var request = new ListBuildsRequest();
            PlayFab.PlayFabAdminAPI.ListServerBuilds(request,
            result =>
            {
                WeltaLin.AdminModels.GetServerBuildInfoResult[] tmpBuilds = new WeltaLin.AdminModels.GetServerBuildInfoResult[result.Builds.Count];
                for (int i = 0; i < result.Builds.Count; i++)
                {
                    tmpBuilds[i] = ScriptableObject.CreateInstance<WeltaLin.AdminModels.GetServerBuildInfoResult>();
                    tmpBuilds[i].getServerBuildInfoResult = result.Builds[i];
                }
                builds.Values = tmpBuilds;
                if (log == true)
                {
                    Debug.Log("PVUELog - Listing Server Builds was successful!");
                }
                Finish();
            },
            (errorCall) =>
            {
                Debug.Log("PVUELog - There was an error Listing Server Builds! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
