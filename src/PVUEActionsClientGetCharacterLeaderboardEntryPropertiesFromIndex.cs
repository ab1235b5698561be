/*
 * Selects one CharacterLeaderboardEntry wrapper from a PlayMaker array by index and copies the
 * inner entry's identifiers, names, character type, statistic value and position into output
 * variables. It also stores the selected wrapper in an object variable. Stepping index from 0
 * upward lets a state read a leaderboard one entry at a time, and the stored wrapper has the type
 * the single-entry property action reads.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Character Leaderboard Entry properties using given index.")]
    public class PVUEActionsClientGetCharacterLeaderboardEntryPropertiesFromIndex : FsmStateAction
    {
        #region Editor Properties

        [ActionSection("Request Properties")]

        [RequiredField]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.ClientModels.CharacterLeaderboardEntry))]
        [Tooltip("Ordered list of leaderboard entries.")]
        public FsmArray leaderboard;
        /// <summary>
        /// Zero-based and must be below leaderboard.Length. For a five-entry array, 0 to 4 are
        /// valid and 5 throws IndexOutOfRangeException.
        /// </summary>
        [Tooltip("The index of the item requested from the Cart Items.")]
        public FsmInt index;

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
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(WeltaLin.ClientModels.CharacterLeaderboardEntry))]
        [Tooltip("Store the current Cart Item Info.")]
        public FsmObject storeLeaderboard;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        #endregion

        public override void OnEnter()
        {
            // An element that is not a CharacterLeaderboardEntry wrapper casts to null, and the
            // next line then throws NullReferenceException.
            var value = leaderboard.Values[index.Value] as WeltaLin.ClientModels.CharacterLeaderboardEntry;
            var req = value.characterLeaderboardEntry;

            playfabID.Value = req.PlayFabId;
            characterID.Value = req.CharacterId;
            characterName.Value = req.CharacterName;
            displayName.Value = req.DisplayName;
            characterType.Value = req.CharacterType;
            statValue.Value = req.StatValue;
            position.Value = req.Position;

            // Stored last, after all fields are copied, so an exception above leaves
            // storeLeaderboard as it was.
            storeLeaderboard.Value = value;

            // Finish is called on entry, so the action completes without per-frame work.
            Finish();
        }
    }
}
