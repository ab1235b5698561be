/*
 * Updates a batch of existing bans through PlayFabServerAPI.UpdateBans when the PlayMaker state is
 * entered. Each wrapper in bans is unwrapped to the SDK UpdateBanRequest it holds, and the list of
 * these forms the request. On success, each returned ban record is wrapped in a new
 * ScriptableObject and the wrappers replace banData. Failure stores the error text and fires
 * errorEvent without finishing.
 */
using HutongGames.PlayMaker;
using System.Collections.Generic;
using PlayFab.ServerModels;
using ModelBanInfo = WeltaLin.ServerModels.BanInfo;
using ModelUpdateBanRequest = WeltaLin.ServerModels.UpdateBanRequest;
using PlayFab;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Updates information of a list of existing bans specified with Ban Ids.")]
	public class PVUEActionsServerUpdateBans : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[UIHint(UIHint.Variable), ArrayEditor(typeof(ModelUpdateBanRequest), "", 0, 0, 65536), Tooltip("List of bans to be updated. Maximum 100.")]
		public FsmArray bans;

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

		public PVUEActionsServerUpdateBans ()
		{
		}

		public override void OnEnter ()
		{
			// The as cast succeeds only when the array stored in bans is itself a
			// ModelUpdateBanRequest array. Any other array type gives null, and tempArray.Length
			// then throws before a request is built.
			ModelUpdateBanRequest[] tempArray = bans.Values as ModelUpdateBanRequest[];
			UpdateBanRequest[] requestsArray = new UpdateBanRequest[tempArray.Length];
			for(int i = 0; i < tempArray.Length; i++)
			{
				// Order is kept, so ban i in the request comes from wrapper i. A null wrapper
				// entry throws here, before anything is sent.
				requestsArray [i] = tempArray [i].updateBanRequest;
			}

			// The list is copied from requestsArray, so its count equals the number of wrappers.
			// For example, two wrappers give a request with two bans.
			UpdateBansRequest request = new UpdateBansRequest { Bans = new List<UpdateBanRequest> (requestsArray) };
			PlayFabServerAPI.UpdateBans (request, result =>
			{
				// This local bans hides the bans field inside the callback. It holds one new
				// wrapper per returned record, and it replaces banData as a whole rather than
				// merging with older entries.
				ModelBanInfo[] bans = new ModelBanInfo[result.BanData.Count];
				for(int i = 0; i < result.BanData.Count; i++)
				{
					bans [i] = ScriptableObject.CreateInstance<ModelBanInfo> ();
					bans [i].banInfo = result.BanData [i];
				}
				banData.Values = bans;

				if (log)
				{
					Debug.Log ("PVUELog - Updating Bans was successful! (Server)");
				}
				Finish ();
				return;
			}, errorCall =>
			{
				Debug.Log ("PVUELog - There was an error Updating Bans (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString ();
				Fsm.Event (errorEvent);
				return;
			});
		}
	}
}
