/*
 * Copies an FSM string into PlayFab's global developer secret key setting and finishes.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Set the Developer Secret Key to authenticate access to Playfab Admin Backend. NOTE: Never store Developer Secret Key in publish projects.")]
    public class PVUEActionsServerSetDeveloperKey : FsmStateAction
    {
        //Request Properties
        [ActionSection("Request Properties")]
        [Tooltip("The developer secret key to use.")]
        public FsmString developerKey;

        public override void OnEnter()
        {
            // PlayFabSettings is static, so this value stays in force for every later PlayFab call
            // in the process until something sets it again.
            global::PlayFab.PlayFabSettings.DeveloperSecretKey = developerKey.Value;
            Finish();
        }
    }
}
