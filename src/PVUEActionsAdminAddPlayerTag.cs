/*
 * Tags one PlayFab player through the admin API from a PlayMaker state. When the state is entered,
 * OnEnter copies the player ID and tag name from their FSM variables into a request and sends it.
 * The call returns at once, and the action stays unfinished until a callback runs. The success
 * callback calls Finish so the state can complete. The failure callback stores the error code's
 * name and fires errorEvent instead, and never calls Finish.
 */
namespace HutongGames.PlayMaker.Actions
{
    using PlayFab;
    using Debug = UnityEngine.Debug;

    /// <creationDate>
    /// 13/01/2019
    /// </creationDate>
    /// <summary>
    /// Adds a given tag to a player profile. The tag's namespace is automatically generated based on the source of the tag.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Adds a given tag to a player profile. The tag's namespace is automatically generated based on the source of the tag.")]
    public class PVUEActionsAdminAddPlayerTag : FsmStateAction
    {
        #region Variables
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Get all tags with a given Namespace (optional) from a player profile.")]
        public FsmString playfabID;

        [RequiredField]
        [Tooltip("Optional namespace to filter results by.")]
        public FsmString tagName;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        #endregion

        #region Overrides
        public override void OnEnter()
        {
            // Values are read only at state entry, so changes to the variables after this point do
            // not reach the request.
            PlayFab.AdminModels.AddPlayerTagRequest request = new PlayFab.AdminModels.AddPlayerTagRequest
            {
                PlayFabId = playfabID.Value,
                TagName = tagName.Value,
            };

            PlayFabAdminAPI.AddPlayerTag(request, (result) =>
            {
                if (log)
                {
                    Debug.Log("PVUELog - Adding Player Tag was successful (Admin)!");
                }

                Finish();
            }, (errorCall) =>
            {
                // Errors are logged whether or not log is set; that flag only silences the success
                // message.
                Debug.Log("PVUELog - There was an error Adding Player Tag (Admin)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
        #endregion
    }
}
