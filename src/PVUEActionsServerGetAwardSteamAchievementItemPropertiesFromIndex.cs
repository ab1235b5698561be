/*
 * Selects one wrapped award Steam achievement item from a PlayMaker array by index and copies its
 * player ID, achievement name and result into outputs. The selected wrapper is also stored in an
 * object variable for later actions. All of it is synchronous inside OnEnter, with no server call.
 */
using HutongGames.PlayMaker;
using WeltaLin.ServerModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Award Steam Achievement Item using the given index.")]
    public class PVUEActionsServerGetAwardSteamAchievementItemPropertiesFromIndex : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [UIHint(UIHint.Variable)]
        [Tooltip("Array of Award Steam Achievement Item.")]
        [ArrayEditor(typeof(AwardSteamAchievementItem))]
        public FsmArray achievements;

        [Tooltip("The index of the value in the array.")]
        public FsmInt index;

        [ActionSection("Response Properties")]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed. (Read Only)")]
        public FsmString playfabID;

        [Tooltip("Unique Steam achievement name. (Read Only)")]
        public FsmString achievementName;

        [Tooltip("Result of the award attempt (only valid on response, not on request). (Read Only)")]
        public FsmBool result;

        [UIHint(UIHint.Variable)]
        [Tooltip("Store the current single Award Steam Achievement Item Info. (Read Only)")]
        [ObjectType(typeof(AwardSteamAchievementItem))]
        public FsmObject storeAchievement;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // index is zero-based: for an array of two items, 0 and 1 are valid and 2 makes the
            // access throw. The element must be an AwardSteamAchievementItem, or the cast yields
            // null.
            AwardSteamAchievementItem achievementLocal = (achievements.Values[index.Value] as AwardSteamAchievementItem);
            PlayFab.ServerModels.AwardSteamAchievementItem field = achievementLocal.awardSteamAchievementItem;

            playfabID.Value = field.PlayFabId;
            achievementName.Value = field.AchievementName;
            result.Value = field.Result;

            // A reference to the same wrapper is stored, so the object variable and the array
            // element are one object, and a change made through either shows in both.
            storeAchievement.Value = achievementLocal;

            // Finish comes last, so the next state sees every output already filled.
            Finish();
        }
    }
}
