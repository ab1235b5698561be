/*
 * Deletes one character from a user through the PlayFab server API as a PlayMaker state action.
 * OnEnter copies the two IDs and the inventory flag from the inspector fields into a
 * DeleteCharacterFromUserRequest and sends it, and the reply arrives later in one of two
 * callbacks. Success optionally logs and finishes the action. Failure always logs, writes the
 * error text into error and sends errorEvent without finishing.
 */
namespace HutongGames.PlayMaker.Actions
{
    using PlayFab;
    using PlayFab.ServerModels;

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Grants the specified character type to the user. CharacterIds are not globally unique; characterId must be evaluated with the parent PlayFabId to guarantee uniqueness.")]
    public class PVUEActionsServerDeleteCharacterFromUser : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField][Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;
        [RequiredField][Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
        public FsmString characterID;
        [RequiredField][Tooltip("If true, the character's inventory will be transferred up to the owning user; otherwise, this request will purge those items..")]
        public bool saveCharacterInventory;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            DeleteCharacterFromUserRequest request = new DeleteCharacterFromUserRequest
            {
                PlayFabId = playfabID.Value,
                CharacterId = characterID.Value,
                SaveCharacterInventory = saveCharacterInventory
            };

            // The call returns at once, and the state stays active until one of the callbacks
            // below runs.
            PlayFabServerAPI.DeleteCharacterFromUser(request, result =>
            {
                // Getting if logs are on
                if (log)
                {
                    UnityEngine.Debug.Log("PVUELog - Deleting Character From User was successful (Server)!");
                }

                // Script is finished!
                Finish();
            },
            (errorCall) =>
            {
                // This is logged whether or not log is on, so failures always reach the console.
                UnityEngine.Debug.Log("PVUELog - There was an error Deleting Character From User (Server)! The error is: '" + errorCall.Error + "'!");

                // Error in the server title call
                error.Value = errorCall.Error.ToString();

                // Finish is not called on this path, so leaving the state depends on errorEvent
                // having a transition.
                Fsm.Event(errorEvent);
            });
        }
    }
}
