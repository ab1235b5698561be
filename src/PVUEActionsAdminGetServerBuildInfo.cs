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
    [Tooltip("Retrieves the build details for the specified game server executable.")]
    public class PVUEActionsAdminGetServerBuildInfo : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Unique identifier for the build executable.")]
        public FsmString buildID;

        [ActionSection("Response Properties")]

        [RequiredField]
        [Tooltip("Unique identifier for the build executable. (Read Only)")]
        public FsmString theBuildID;

        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.AdminModels.Region), "", 0, 0, 65536)]
        [Tooltip("Array of regions where this build can used, when it is active. (Read Only)")]
        public FsmArray theActiveRegions;

        [Tooltip("Maximum number of game server instances that can run on a single host machine. (Read Only)")]
        public FsmInt theMaxGamesPerHost;

        [Tooltip("Minimum capacity of additional game server instances that can be started before the autoscaling service starts new host machines (given the number of current running host machines and game server instances). (Read Only)")]
        public FsmInt theMinFreeGameSlots;

        [Tooltip("Developer comment(s) for this build. (Read Only)")]
        public FsmString theComment;

        [Tooltip("Time this build was last modified (or uploaded, if this build has never been modified). (Read Only)")]
        public FsmString timeStamp;

        [Tooltip("Unique identifier for the title, found in the Settings > Game Properties section of the PlayFab developer site when a title has been selected. (Read Only)")]
        public FsmString titleID;

        [Tooltip("The current status of the build validation and processing steps. (Read Only)")]
        public FsmString gameBuildStatus;

        [Tooltip("Error message, if any, about this build. (Read Only)")]
        public FsmString errorMessage;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;




        public override void OnEnter()
        {
            var request = new GetServerBuildInfoRequest { BuildId = buildID.Value };
            PlayFab.PlayFabAdminAPI.GetServerBuildInfo(request,
            result =>
            {
                theBuildID.Value = result.BuildId;
                WeltaLin.AdminModels.Region[] tmpActiveRegions = new WeltaLin.AdminModels.Region[result.ActiveRegions.Count];
                for (int i = 0; i < result.ActiveRegions.Count; i++)
                {
                    tmpActiveRegions[i] = ScriptableObject.CreateInstance<WeltaLin.AdminModels.Region>();
                    tmpActiveRegions[i].region = result.ActiveRegions[i];
                }
                theActiveRegions.Values = tmpActiveRegions;
                theMaxGamesPerHost.Value = result.MaxGamesPerHost;
                theMinFreeGameSlots.Value = result.MinFreeGameSlots;
                theComment.Value = result.Comment;
                timeStamp.Value = result.Timestamp.ToString();
                titleID.Value = result.TitleId;
                gameBuildStatus.Value = result.Status.ToString();
                errorMessage.Value = result.ErrorMessage;
                if (log == true)
                {
                    Debug.Log("PVUELog - Getting Server Build Info was successful!");
                }
                Finish();
            },
            (errorCall) =>
            {
                Debug.Log("PVUELog - There was an error Getting Server Build Info! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
