using HutongGames.PlayMaker;
using PlayFab.AdminModels;
using WeltaLin.AdminModels;
using System;
using UnityEngine;
using System.Collections.Generic;
#if UNITY_2019_3_OR_NEWER && !CONDITIONAL_EXPRESSION_ENABLE_IL2CPP
using ConditionalExpression;
#endif //UNITY_2019_3_OR_NEWER && !CONDITIONAL_EXPRESSION_ENABLE_IL2CPP

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Updates the build details for the specified game server executable.")]
    public class PVUEActionsAdminModifyServerBuild : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Unique identifier for the build executable.")]
        public FsmString buildID;

        [RequiredField]
        [Tooltip("Maximum number of game server instances that can run on a single host machine.")]
        public FsmInt maxGamesPerHost;

        [RequiredField]
        [Tooltip("Minimum capacity of additional game server instances that can be started before the autoscaling service starts new host machines (given the number of current running host machines and game server instances).")]
        public FsmInt minFreeGameSlots;

        [Tooltip("New timestamp.")]
        public FsmString timeStamp;

        [Tooltip("Appended to the end of the command line when starting game servers.")]
        public FsmString commandLineTemplate;

        [Tooltip("Path to the game server executable. Defaults to gameserver.exe.")]
        public FsmString executablePath;

        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.AdminModels.Region), "", 0, 0, 65536)]
        [Tooltip("Server host regions in which this build should be running and available.")]
        public FsmArray activeRegions;

        [Tooltip("Developer comment(s) for this build.")]
        public FsmString comment;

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

        [Tooltip("Appended to the end of the command line when starting game servers. (Read Only)")]
        public FsmString theCommandLineTemplate;

        [Tooltip("Path to the game server executable. Defaults to gameserver.exe. (Read Only)")]
        public FsmString theExecutablePath;

        [Tooltip("Developer comment(s) for this build. (Read Only)")]
        public FsmString theComment;

        [Tooltip("Time this build was last modified (or uploaded, if this build has never been modified). (Read Only)")]
        public FsmString theTimeStamp;

        [Tooltip("Unique identifier for the title, found in the Settings > Game Properties section of the PlayFab developer site when a title has been selected. (Read Only)")]
        public FsmString titleID;

        [Tooltip("The current status of the build validation and processing steps. (Read Only)")]
        public FsmString gameBuildStatus;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;




        public override void OnEnter()
        {
            WeltaLin.AdminModels.Region[] ActiveRegionsArray = activeRegions.Values as WeltaLin.AdminModels.Region[];
            PlayFab.AdminModels.Region[] ActiveRegions = new PlayFab.AdminModels.Region[ActiveRegionsArray.Length];
            for (int i = 0; i < ActiveRegions.Length; i++)
            {
                ActiveRegions[i] = PlayFab.AdminModels.Region.USCentral;
                ActiveRegions[i] = ActiveRegionsArray[i].region;
            }
            var request = new ModifyServerBuildRequest { BuildId = buildID.Value, MaxGamesPerHost = maxGamesPerHost.Value,  MinFreeGameSlots = minFreeGameSlots.Value, Timestamp = string.IsNullOrEmpty(timeStamp.Value) ? (DateTime?)null : Convert.ToDateTime(timeStamp.Value), CommandLineTemplate = commandLineTemplate.Value, ExecutablePath = executablePath.Value, ActiveRegions = new List<PlayFab.AdminModels.Region>(ActiveRegions), Comment = comment.Value };
            PlayFab.PlayFabAdminAPI.ModifyServerBuild(request,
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
                theCommandLineTemplate.Value = result.CommandLineTemplate;
                theExecutablePath.Value = result.ExecutablePath;
                theComment.Value = result.Comment;
                theTimeStamp.Value = result.Timestamp.ToString();
                titleID.Value = result.TitleId;
                gameBuildStatus.Value = result.Status.ToString();
                if (log == true)
                {
                    Debug.Log("PVUELog - Modifying Server Build was successful!");
                }
                Finish();
            },
            (errorCall) =>
            {
                Debug.Log("PVUELog - There was an error Modifying Server Build! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
