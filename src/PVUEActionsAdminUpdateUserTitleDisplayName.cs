/*
 * Changes one player's title-specific display name through the PlayFab Admin API and returns the
 * name the service reports. The ID and new name go into the request unchanged when the state is
 * entered. On success displayNameResponse receives the returned name and the action finishes. On
 * failure the error code goes into error, errorEvent fires, and displayNameResponse keeps whatever
 * it held before.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.AdminModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Updates the title specific display name for the user.")]
    public class PVUEActionsAdminUpdateUserTitleDisplayName : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("PlayFab unique identifier of the user whose title specific display name is to be changed.")]
        public FsmString playfabID;

        [RequiredField]
        [Tooltip("New title display name for the user - must be between 3 and 25 characters.")]
        public FsmString displayName;

        [ActionSection("Response Properties")]
        [Tooltip("Current title display name for the user (this will be the original display name if the rename attempt failed). (Read Only)")]
        public FsmString displayNameResponse;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            var request = new UpdateUserTitleDisplayNameRequest
            {
                PlayFabId = playfabID.Value,
                DisplayName = displayName.Value,
            };

            PlayFabAdminAPI.UpdateUserTitleDisplayName(request,
                (UpdateUserTitleDisplayNameResult result) =>
                {
                    // This is read from the result, so it is the name the service settled on
                    // rather than a copy of displayName.
                    displayNameResponse.Value = result.DisplayName;

                    if (log) Debug.Log("PVUELog - Updating User Title Display Name was successful (Admin)!");
                    Finish();
                },
                (PlayFabError errorCall) =>
                {
                    // This message is printed whatever the log flag says.
                    Debug.Log("PVUELog - There was an error Updating User Title Display Name (Admin)! The error is: '" + errorCall.Error + "'!");
                    error.Value = errorCall.Error.ToString();
                    Fsm.Event(errorEvent);
                }
            );
        }
    }
}
