/*
 * Turns three parallel inspector arrays into an array of Steam achievement award items. Entry i of
 * playfabIDs, achievementNames and results together form item i. Each item is a new PlayFab model
 * wrapped in a ScriptableObject, and the wrappers are stored in an FSM array.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using WeltaLin.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Sets the Request Properties of the Award Steam Achievement Item.")]
    public class PVUEActionsServerSetAwardSteamAchievementItemProperties : FsmStateAction
    {
        //Request Properties
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString[] playfabIDs;
        /// <summary>
        /// Needs at least as many entries as playfabIDs, because entries are matched by position.
        /// </summary>
        [Tooltip("Unique Steam achievement name.")]
        public FsmString[] achievementNames;
        /// <summary>
        /// Read at the same index as playfabIDs, so it needs at least that many entries too.
        /// </summary>
        [RequiredField]
        [Tooltip("Result of the award attempt (only valid on response, not on request).")]
        public FsmBool[] results;

        //Response Properties
        [ActionSection("Response Properties")]
        [Tooltip("Award Steam Achievement Items to return.")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(AwardSteamAchievementItem), "", 0, 0, 65536)]
        public FsmArray achievements;

        // Misc Properties
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // Both arrays take their size from playfabIDs. With 3 IDs but only 2 names, the loop
            // throws IndexOutOfRangeException at i = 2 before anything is stored. Extra names or
            // results are ignored.
            global::PlayFab.ServerModels.AwardSteamAchievementItem[] awardSteamAchievementItems = new global::PlayFab.ServerModels.AwardSteamAchievementItem[playfabIDs.Length];
            AwardSteamAchievementItem[] achievementItems = new AwardSteamAchievementItem[playfabIDs.Length];

            for (int i = 0; i < playfabIDs.Length; i++)
            {
                awardSteamAchievementItems[i] = new global::PlayFab.ServerModels.AwardSteamAchievementItem();
                awardSteamAchievementItems[i].PlayFabId = playfabIDs[i].Value;
                awardSteamAchievementItems[i].AchievementName = achievementNames[i].Value;
                awardSteamAchievementItems[i].Result = results[i].Value;

                // Each wrapper holds a reference to the model built above; no second model is
                // created.
                achievementItems[i] = ScriptableObject.CreateInstance<AwardSteamAchievementItem>();
                achievementItems[i].awardSteamAchievementItem = awardSteamAchievementItems[i];
            }

            // The whole FSM array is replaced, so entries from an earlier run are not kept.
            achievements.Values = achievementItems;
            Finish();
        }
    }
}
