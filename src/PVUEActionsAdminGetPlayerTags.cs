/*
 * Fetches a player's tags from the PlayFab Admin API, optionally limited to one namespace, and
 * writes them to FSM variables. On success the player ID echoed by the server goes to
 * thePlayfabID. The tags are copied out of the result list into a string array that replaces the
 * contents of tags, and then the action finishes. On failure the error code's name is stored and
 * errorEvent is sent.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
[Tooltip("Consume uses of a consumable item. When all uses are consumed, it will be removed from the player's inventory.")]
public class PVUEActionsAdminGetPlayerTags : FsmStateAction
{   
    [ActionSection("Request Properties")]
    [RequiredField]
    [Tooltip("Get all tags with a given Namespace (optional) from a player profile.")]
    public FsmString playfabID;

    /// <summary>
    /// nameSpace is not required, so it may be left unset.
    /// </summary>
    [Tooltip("Optional namespace to filter results by.")]
    public FsmString nameSpace;

    [ActionSection("Response Properties")]
    [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
    public FsmString thePlayfabID;

    [Tooltip("Canonical tags (including namespace and tag's name) for the requested user.")]
    [ArrayEditor(VariableType.String)]
    public FsmArray tags;

    [ActionSection("Miscellaneous Properties")]
    [Tooltip("Gets the error string fired.")]
    public FsmString error;

    [Tooltip("Turn on the provide the debug info.")]
    public bool log;
    
    [Tooltip("Fire this event when a Login error is received.")]
    public FsmEvent errorEvent;

    public override void OnEnter()
    {
        var request = new PlayFab.AdminModels.GetPlayerTagsRequest
        {
            PlayFabId = playfabID.Value,
            Namespace = nameSpace.Value
        };
        PlayFab.PlayFabAdminAPI.GetPlayerTags(request,
        result =>
        {
            thePlayfabID.Value = result.PlayFabId;
            // ToArray copies the list, so the FSM array does not share storage with the result's
            // list; its string elements match ArrayEditor(VariableType.String).
            tags.Values = result.Tags.ToArray();
            if(log)
            {
                Debug.Log("PVUELog - Getting Player Tags was successful (Admin)!");
            }
            Finish();
        },
        errorCall =>
        {
            Debug.Log("PVUELog - There was an error Getting Player Tags (Admin)! The error is: '" + errorCall.Error + "'!");
            error.Value = errorCall.Error.ToString();
            Fsm.Event(errorEvent);
            return;
        });
    }
}
}
