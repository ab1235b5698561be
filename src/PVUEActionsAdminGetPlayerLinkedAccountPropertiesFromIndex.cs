/*
 * Picks the linked-account wrapper at a given index of an FsmArray and copies its PlayFab record's
 * platform, platform user id, username and email into string outputs. The chosen wrapper is also
 * stored in an FsmObject whose type matches what the single-account action reads, so a later state
 * can reuse it without the array. OnEnter then logs when asked and calls Finish.
 */
using HutongGames.PlayMaker;
using PlayFab.ExtensionMyMessageBox;
using System;
using WeltaLin.AdminModels;
using PlayFab;
using PlayFab.AdminModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{	
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Player Linked Account Info using the given index.")]
	public class PVUEActionsAdminGetPlayerLinkedAccountPropertiesFromIndex : FsmStateAction
	{
		//Action Properties
		[ActionSection("Request Properties")]
		
		[UIHint(UIHint.Variable)]
		[Tooltip ("Array of Player Linked Account.")]
		[ArrayEditor(typeof(WeltaLin.AdminModels.PlayerLinkedAccount))]
		public FsmArray playerLinkedAccounts;
		
		
		[Tooltip("The index of the value in the array.")]
		public FsmInt index;

		[ActionSection("Response Properties")]

		[Tooltip ("Authentication platform. (Read Only)")]
		public FsmString platform;

		[Tooltip ("Platform user identifier. (Read Only)")]
		public FsmString platformUserID;

		[Tooltip ("Linked account's username. (Read Only)")]
		public FsmString username;

		[Tooltip ("Linked account's email. (Read Only)")]
		public FsmString email;		

		[UIHint(UIHint.Variable)]
		[Tooltip("Store the current Player Profile.")]
		[ObjectType(typeof(WeltaLin.AdminModels.PlayerLinkedAccount))]
		public FsmObject storePlayerLinkedAccount;


		[ActionSection("Miscellaneous Properties")]
		
		//Error
		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		//Debugging
		[Tooltip("Turn on the provide the debug info.")] 
		public bool log;
		
		//Events
		[Tooltip("Fire this event when an error is received.")]
		public FsmEvent errorEvent;
		
		public PVUEActionsAdminGetPlayerLinkedAccountPropertiesFromIndex()
		{	
		}
		public override void OnEnter ()
		{	
			// An index outside the array throws, and an element that isn't an account wrapper
			// leaves acc null, so the next line throws.
			WeltaLin.AdminModels.PlayerLinkedAccount acc = playerLinkedAccounts.Values[index.Value] as WeltaLin.AdminModels.PlayerLinkedAccount;
			PlayFab.AdminModels.PlayerLinkedAccount v = acc.playerLinkedAccount;

			// Platform is written as its ToString text; username and email may be null and are
			// copied as they are.
			platform.Value = v.Platform.ToString();
			platformUserID.Value = v.PlatformUserId;
			username.Value = v.Username;
			email.Value = v.Email;

			// The wrapper is stored after the four outputs, so if an earlier step throws,
			// storePlayerLinkedAccount keeps its previous value.
			storePlayerLinkedAccount.Value = acc;
			
			// The success log appears only after every output has been set.
			if(log)
			{
				Debug.Log("PVUELog - Getting Player Linked Account Properties was successful! (Admin)");
			}
			
			Finish();
		}
	}
}
