/*
 * Copies the configured key into the static PlayFabSettings.DeveloperSecretKey, which PlayFab
 * admin calls read, and finishes at once; it must run before any admin request that needs the key.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;


namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Set the Developer Secret Key to authenticate access to Playfab Admin Backend. NOTE: Never store Developer Secret Key in publish projects.")]
	public class PVUEActionsAdminSetDeveloperKey : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [Tooltip("The developer secret key to use.")]
        public FsmString developerKey;
				
		public override void OnEnter()
		{
			PlayFabSettings.DeveloperSecretKey = developerKey.Value;
			Finish();
		}
	}
}
