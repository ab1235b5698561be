using HutongGames.PlayMaker;
using PlayFab.AdminModels;
using UnityEngine;
#if UNITY_2019_3_OR_NEWER && !CONDITIONAL_EXPRESSION_ENABLE_IL2CPP
using ConditionalExpression;
#endif //UNITY_2019_3_OR_NEWER && !CONDITIONAL_EXPRESSION_ENABLE_IL2CPP

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Retrieves the pre-authorized URL for uploading a game server package containing a build (does not enable the build for use - see AddServerBuild).")]
    public class PVUEActionsAdminGetServerBuildUploadURL : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Unique identifier of the game server build to upload.")]
        public FsmString buildID;

        [ActionSection("Response Properties")]

        [RequiredField]
        [Tooltip("Pre-authorized URL for uploading the game server build package. (Read Only)")]
        public FsmString url;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;




        public override void OnEnter()
        {
            var request = new GetServerBuildUploadURLRequest { BuildId = buildID.Value };
            PlayFab.PlayFabAdminAPI.GetServerBuildUploadUrl(request,
            result =>
            {
                url.Value = result.URL;
                if (log == true)
                {
                    Debug.Log("PVUELog - Getting Server Build Upload URL was successful!");
                }
                Finish();
            },
            (errorCall) =>
            {
                Debug.Log("PVUELog - There was an error Getting Server Build Upload URL! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
