/*
 * Unpacks a single CharacterLeaderboardEntry wrapper from an object variable, copies the inner
 * entry's user and character identifiers, names, character type, statistic value and position into
 * output variables, and then finishes on entry.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the a character leaderboard entry.")]
    public class PVUEActionsClientGetCharacterLeaderboardEntryProperties : FsmStateAction
    {
        #region Editor Properties

        [ActionSection("Request Properties")]

        [RequiredField]
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(WeltaLin.ClientModels.CharacterLeaderboardEntry))]
        [Tooltip("The leaderboard entry.")]
        public FsmObject leaderboard;

        [ActionSection("Response Properties")]

        [Tooltip("PlayFab unique identifier of the user for this leaderboard entry. (Read Only)")]
        public FsmString playfabID;
        [Tooltip("PlayFab unique identifier of the character that belongs to the user for this leaderboard entry. (Read Only)")]
        public FsmString characterID;
        [Tooltip("Title-specific display name of the character for this leaderboard entry. (Read Only)")]
        public FsmString characterName;
        [Tooltip("Title-specific display name of the user for this leaderboard entry. (Read Only)")]
        public FsmString displayName;
        [Tooltip("Name of the character class for this entry. (Read Only)")]
        public FsmString characterType;
        [Tooltip("Specific value of the user's statistic. (Read Only)")]
        public FsmInt statValue;
        [Tooltip("User's overall position in the leaderboard. (Read Only)")]
        public FsmInt position;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        #endregion

        /// <summary>
        /// The cast yields null for an unset or mismatched variable, and reading
        /// characterLeaderboardEntry then throws NullReferenceException, so leaderboard must hold
        /// such a wrapper before the state is entered.
        /// </summary>
        public override void OnEnter()
        {
            var value = leaderboard.Value as WeltaLin.ClientModels.CharacterLeaderboardEntry;
            var req = value.characterLeaderboardEntry;

            playfabID.Value = req.PlayFabId;
            characterID.Value = req.CharacterId;
            characterName.Value = req.CharacterName;
            displayName.Value = req.DisplayName;
            characterType.Value = req.CharacterType;
            // StatValue and Position are assigned straight to the int outputs, with no conversion
            // step.
            statValue.Value = req.StatValue;
            position.Value = req.Position;

            // Finish ends the action in OnEnter, so no per-frame update runs and the outputs are
            // set for the next action.
            Finish();
        }
    }
}
