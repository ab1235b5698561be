/*
 * Fetches every character of one user from the PlayFab server API and exposes them to a PlayMaker
 * FSM. OnEnter builds a ListUsersCharactersRequest from playfabID and sends it. On success the
 * callback wraps each returned PlayFab CharacterResult in a new ScriptableObject of the same-named
 * WeltaLin type and stores the resulting array in characters, then optionally logs and finishes
 * the action. Failure always logs, fills error and sends errorEvent without finishing.
 */
namespace HutongGames.PlayMaker.Actions
{
    using PlayFab;
    using PlayFab.ServerModels;
    using System.Collections.Generic;
    using WeltaLin.ServerModels;

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Lists all of the characters that belong to a specific user. CharacterIds are not globally unique; characterId must be evaluated with the parent PlayFabId to guarantee uniqueness.")]
    public class PVUEActionsServerGetAllUserCharacters : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;

        [ActionSection("Response Properties")]
        [UIHint(UIHint.Variable)]
        [Tooltip("The requested list of characters. (Read Only)")]
        [ArrayEditor(typeof(WeltaLin.ServerModels.CharacterResult))]
        public FsmArray characters;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        /// <summary>
        /// The request is sent each time the state is entered, and the callbacks write to this
        /// action's fields once the reply arrives.
        /// </summary>
        public override void OnEnter()
        {
            ListUsersCharactersRequest request = new ListUsersCharactersRequest
            {
                PlayFabId = playfabID.Value
            };

            PlayFabServerAPI.GetAllUsersCharacters(request, result =>
            {
                // Converting the TempCharacters to CharacterResult Scriptable Obj
                List<PlayFab.ServerModels.CharacterResult> TempCharacters = result.Characters;
                // The array is sized from the returned count, so three characters give three
                // slots, and an empty list gives an empty array that still replaces any earlier
                // contents.
                WeltaLin.ServerModels.CharacterResult[] CharacterResults = new WeltaLin.ServerModels.CharacterResult[result.Characters.Count];
                for (int i = 0; i < TempCharacters.Count; i++)
                {
                    // CreateInstance makes a fresh object on every pass, so repeated runs create
                    // new wrappers rather than reusing earlier ones.
                    CharacterResults[i] = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.ServerModels.CharacterResult>();
                    CharacterResults[i].characterResult = TempCharacters[i];
                }
                characters.Values = CharacterResults;

                // Getting if logs are on
                if (log)
                {
                    UnityEngine.Debug.Log("PVUELog - Getting All User Characters was successful (Server)!");
                }

                // Script is finished!
                Finish();
            },
            (errorCall) =>
            {
                // This is logged even when log is off.
                UnityEngine.Debug.Log("PVUELog - There was an error Getting All User Characters (Server)! The error is: '" + errorCall.Error + "'!");

                // Error in the server title call
                error.Value = errorCall.Error.ToString();

                // As in the other actions, the error path leaves the action unfinished.
                Fsm.Event(errorEvent);
            });
        }
    }
}
