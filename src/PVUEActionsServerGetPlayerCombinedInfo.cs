/*
 * A PlayMaker state action that fetches a player's combined info through the PlayFab server API.
 * The request parameters come from an FsmObject holding a
 * WeltaLin.ServerModels.GetPlayerCombinedInfoRequestParams, whose
 * getPlayerCombinedInfoRequestParams field is passed into the PlayFab request as it stands. When
 * the reply arrives, the returned PlayFabId goes to playfabIDResult, and the payload is wrapped in
 * a new ScriptableObject so that an object variable can hold it. Success calls Finish; failure
 * stores the error text and sends errorEvent.
 */
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves all of the user's different kinds of info.")]
    public class PVUEActionsServerGetPlayerCombinedInfo : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [Tooltip("Unique PlayFab identifier of the user whose info is being requested. Optional, defaults to the authenticated user if no other lookup identifier set.")]
        public FsmString playfabID;
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(WeltaLin.ServerModels.GetPlayerCombinedInfoRequestParams))]
        public FsmObject infoRequestParameters;

        [ActionSection("Response Properties")]
        [Tooltip("Player's unique PlayFabId. (Read Only)")]
        public FsmString playfabIDResult;
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(WeltaLin.ServerModels.GetPlayerCombinedInfoResultPayload))]
        [Tooltip("Results for requested info. (Read Only)")]
        public FsmObject infoResultPayload;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public PVUEActionsServerGetPlayerCombinedInfo()
        {
        }

        public override void OnEnter()
        {
            // infoRequestParameters must hold a GetPlayerCombinedInfoRequestParams object before
            // this state is entered, because its field is read two lines below without a null
            // check.
            WeltaLin.ServerModels.GetPlayerCombinedInfoRequestParams tempC = infoRequestParameters.Value as WeltaLin.ServerModels.GetPlayerCombinedInfoRequestParams;
            PlayFab.ServerModels.GetPlayerCombinedInfoRequest request = new PlayFab.ServerModels.GetPlayerCombinedInfoRequest();
            PlayFab.ServerModels.GetPlayerCombinedInfoRequestParams temp = tempC.getPlayerCombinedInfoRequestParams;
            request = new PlayFab.ServerModels.GetPlayerCombinedInfoRequest()
            {
                PlayFabId = playfabID.Value,
                InfoRequestParameters = temp
            };

            PlayFab.PlayFabServerAPI.GetPlayerCombinedInfo(request, (result) => 
            {
                playfabIDResult.Value = result.PlayFabId;

                // Each reply creates a fresh ScriptableObject, since FsmObject variables hold
                // Unity objects. Any instance stored by an earlier run is replaced in
                // infoResultPayload, not reused.
                WeltaLin.ServerModels.GetPlayerCombinedInfoResultPayload tp = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.ServerModels.GetPlayerCombinedInfoResultPayload>();
                tp.getPlayerCombinedInfoResultPayload = result.InfoResultPayload;
                infoResultPayload.Value = tp;

                if (log)
                {
                    UnityEngine.Debug.Log("PVUELog - Getting Player Combined Info was successful (Server)!");
                }

                Finish();
            },
            (errorCall) =>
            {
                // Logged whether or not log is set. Finish is not called on this path, so the
                // state leaves only through a transition bound to errorEvent.
                UnityEngine.Debug.Log("PVUELog - There was an error Getting Player Combined Info (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }, null);
        }
    }
}
