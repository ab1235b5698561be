/*
 * Unpacks a wrapped award Steam achievement item from an object variable into the player ID,
 * achievement name and award result outputs. The copy runs synchronously in OnEnter, without a
 * server call, and the action finishes at once.
 */
using HutongGames.PlayMaker;
using WeltaLin.ServerModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Award Steam Achievement Item properties.")]
    public class PVUEActionsServerGetAwardSteamAchievementItemProperties : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [UIHint(UIHint.Variable)]
        [Tooltip("Stored properties of Award Steam Achievement Item Info.")]
        [ObjectType(typeof(AwardSteamAchievementItem))]
        public FsmObject achievement;

        [ActionSection("Response Properties")]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed. (Read Only)")]
        public FsmString playfabID;

        [Tooltip("Unique Steam achievement name. (Read Only)")]
        public FsmString achievementName;

        [Tooltip("Result of the award attempt (only valid on response, not on request). (Read Only)")]
        public FsmBool result;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // The variable must hold an AwardSteamAchievementItem wrapper; with any other object
            // the as-cast gives null and the next line throws before any output changes.
            AwardSteamAchievementItem achievementLocal = (achievement.Value as AwardSteamAchievementItem);
            PlayFab.ServerModels.AwardSteamAchievementItem field = achievementLocal.awardSteamAchievementItem;

            playfabID.Value = field.PlayFabId;
            achievementName.Value = field.AchievementName;
            // The result flag is copied as it stands on the item, with no check of whether an
            // award has been attempted.
            result.Value = field.Result;

            // Finish lets the state move on in the same frame OnEnter ran.
            Finish();
        }
    }
}
