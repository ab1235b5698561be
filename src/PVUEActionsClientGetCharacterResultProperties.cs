/*
 * Two actions read CharacterResult wrappers. The first unpacks one from an object variable, and
 * the second picks one out of an array by index. Both copy the inner result's character id, name
 * and type into string outputs and finish on entry. The indexed action also replaces its store
 * array with a one-element array holding the picked wrapper, which drops any previous contents.
 */
using UnityEngine;
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the requested character properties.")]
    public class PVUEActionsClientGetCharacterResultProperties : FsmStateAction
    {
        #region Editor Properties

        [ActionSection("Request Properties")]

        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(WeltaLin.ClientModels.CharacterResult))]
        [Tooltip("The requested character.")]
        public FsmObject character;
        [Tooltip("The index of the value in the array.")]
        public FsmInt index;

        [ActionSection("Response Properties")]

        [Tooltip("The id for this character on this player. (Read Only)")]
        public FsmString characterID;
        [Tooltip("The name of this character. (Read Only)")]
        public FsmString characterName;
        [Tooltip("The type-string that was given to this character on creation. (Read Only)")]
        public FsmString characterType;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        #endregion

        /// <summary>
        /// Only the character object is read here. The cast yields null for a missing or mismatched
        /// wrapper, and the next line then throws NullReferenceException.
        /// </summary>
        public override void OnEnter()
        {
            var value = character.Value as WeltaLin.ClientModels.CharacterResult;
            var req = value.characterResult;

            characterID.Value = req.CharacterId;
            characterName.Value = req.CharacterName;
            characterType.Value = req.CharacterType;

            Finish();
        }
    }

    /// <summary>
    /// Indexed form of the action above: it reads characters at index instead of a single object
    /// variable, and it also writes storeCharacter.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the requested list of character properties using the given index.")]
    public class PVUEActionsClientGetCharacterResultPropertiesFromIndex : FsmStateAction
    {
        #region Editor Properties

        [ActionSection("Request Properties")]

        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.ClientModels.CharacterResult))]
        [Tooltip("The requested list of characters.")]
        public FsmArray characters;
        /// <summary>
        /// Zero-based and must be below characters.Length, or the array read throws.
        /// </summary>
        [Tooltip("The index of the value in the array.")]
        public FsmInt index;

        [ActionSection("Response Properties")]

        [Tooltip("The id for this character on this player. (Read Only)")]
        public FsmString characterID;
        [Tooltip("The name of this character. (Read Only)")]
        public FsmString characterName;
        [Tooltip("The type-string that was given to this character on creation. (Read Only)")]
        public FsmString characterType;
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.ClientModels.CharacterResult))]
        [Tooltip("Store the current Item Instance Info.")]
        public FsmArray storeCharacter;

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
            // For a list of two characters, index 1 reads the second one and index 2 throws
            // IndexOutOfRangeException. An element that is not a CharacterResult casts to null and
            // throws on the next line.
            var value = characters.Values[index.Value] as WeltaLin.ClientModels.CharacterResult;
            var req = value.characterResult;

            characterID.Value = req.CharacterId;
            characterName.Value = req.CharacterName;
            characterType.Value = req.CharacterType;

            // A fresh one-element array replaces the old contents, so storeCharacter has length 1
            // after each successful run.
            storeCharacter.Values = new object[1];
            // The picked wrapper is stored, as the array editor type names.
            storeCharacter.Values[0] = value;

            // Finish completes the action on entry, after all outputs are written.
            Finish();
        }
    }
}
