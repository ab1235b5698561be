/*
 * A PlayMaker state action that writes the title ID to the global PlayFab settings and finishes in
 * the same frame, with no request sent.
 */
using HutongGames.PlayMaker;
using PlayFab;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Set the Title ID for the current project. Use this if Title ID hasn't been set yet to login with email, username and passwords.")]
	public class PVUEActionsClientSetTitleID : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[Tooltip("PlayFab username for the account.")]
		public FsmString titleID;

		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		public override void OnEnter()
		{
			// Later PlayFab calls read this global setting, so this action must run before them.
			PlayFabSettings.TitleId = titleID.Value;

			if (log == true)
			{
            	UnityEngine.Debug.Log("PVUELog - Setting the Title ID was successful!");
			}
        	Finish();
		}
	}
}
