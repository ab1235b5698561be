/*
 * Revokes a set of bans through PlayFabServerAPI.RevokeBans when the PlayMaker state is entered.
 * The ban ids are copied out of the FsmString array into a string list for the request. On
 * success, each returned ban record is wrapped in a ScriptableObject, the wrappers replace
 * banData, and the action finishes. On failure, the error text goes to error and errorEvent fires.
 */
using HutongGames.PlayMaker;
using System.Collections.Generic;
using PlayFab.ServerModels;
using WeltaLin.ServerModels;
using ModelBanInfo = WeltaLin.ServerModels.BanInfo;
using PlayFab;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Revoke all active bans specified with BanId.")]
	public class PVUEActionsServerRevokeBans : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString[] banIDs;

		[ActionSection("Response Properties")]
		[ArrayEditor(typeof(ModelBanInfo), "", 0, 0, 65536), Tooltip("Information on the bans that were applied.")]
		public FsmArray banData;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public PVUEActionsServerRevokeBans ()
		{
		}
			
		public override void OnEnter ()
		{
			// banIDs must be non-null. Each entry's Value is copied in order, so an empty array
			// sends an empty id list and a null Value is passed as a null id.
			List<string> tempBans = new List<string> ();
			for (int i = 0; i < banIDs.Length; i++) 
			{
				tempBans.Add (banIDs [i].Value);
			}
			RevokeBansRequest request = new RevokeBansRequest { BanIds = tempBans };
			PlayFabServerAPI.RevokeBans (request, result =>
			{
				// The wrapper array is sized to the returned BanData count, so banData ends with
				// one entry per record. For example, three returned records give a three-element
				// array, and zero gives an empty one.
				ModelBanInfo[] bans = new ModelBanInfo[result.BanData.Count];
				for(int i = 0; i < result.BanData.Count; i++)
				{
					bans [i] = ScriptableObject.CreateInstance<ModelBanInfo> ();
					bans [i].banInfo = result.BanData [i];
				}
				banData.Values = bans;

				if (log)
				{
					Debug.Log ("PVUELog - Revoking Bans was successful! (Server)");
				}
				Finish ();
				return;
			}, errorCall =>
			{
				Debug.Log ("PVUELog - There was an error Revoking Bans! (Server) The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString ();
				// There is no Finish on this path; banData keeps its previous contents when the
				// call fails.
				Fsm.Event (errorEvent);
				return;
			});
		}
	}
}
