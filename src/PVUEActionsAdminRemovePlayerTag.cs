/*
 * Removes one tag from a player's profile through the PlayFab Admin API. OnEnter sends the player
 * ID and tag name. Success finishes the action; failure stores the error code's name and sends
 * errorEvent.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
[Tooltip("Adds a given tag to a player profile. The tag's namespace is automatically generated based on the source of the tag.")]
public class PVUEActionsAdminRemovePlayerTag : FsmStateAction
{   
    [ActionSection("Request Properties")]
    [RequiredField]
    [Tooltip("Get all tags with a given Namespace (optional) from a player profile.")]
    public FsmString playfabID;

    /// <summary>
    /// tagName is sent unchanged as TagName; no namespace is added here.
    /// </summary>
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

    public override void OnEnter()
    {
        var request = new PlayFab.AdminModels.RemovePlayerTagRequest
        {
            PlayFabId = playfabID.Value,
            TagName = tagName.Value
        };
        // Nothing is read from the result; only its arrival matters.
        PlayFab.PlayFabAdminAPI.RemovePlayerTag(request,
        result =>
        {
            if(log)
            {
                Debug.Log("PVUELog - Removing Player Tag was successful (Admin)!");
            }
            Finish();
        },
        errorCall =>
        {
            // This is logged whether or not log is on; the log flag only controls the success
            // message.
            Debug.Log("PVUELog - There was an error Removing Player Tag (Admin)! The error is: '" + errorCall.Error + "'!");
            error.Value = errorCall.Error.ToString();
            Fsm.Event(errorEvent);
            return;
        });
    }
}
}
