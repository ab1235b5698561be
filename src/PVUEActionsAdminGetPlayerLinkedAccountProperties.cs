/*
 * Unwraps one PlayFab linked-account record from an FsmObject and copies its platform, platform
 * user id, username and email into string outputs. OnEnter writes them, logs success when asked
 * and then calls Finish.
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
    [Tooltip("Retrieves the Player Linked Account properties.")]
	public class PVUEActionsAdminGetPlayerLinkedAccountProperties : FsmStateAction
	{
		//Action Properties
		[ActionSection("Request Properties")]
		
		
		[UIHint(UIHint.Variable)]
		[Tooltip ("The Player Linked Account.")]
		[ObjectType(typeof(WeltaLin.AdminModels.PlayerLinkedAccount))]
		public FsmObject playerLinkedAccount;

		[ActionSection("Response Properties")]

		[Tooltip ("Authentication platform. (Read Only)")]
		public FsmString platform;

		[Tooltip ("Platform user identifier. (Read Only)")]
		public FsmString platformUserID;

		[Tooltip ("Linked account's username. (Read Only)")]
		public FsmString username;

		[Tooltip ("Linked account's email. (Read Only)")]
		public FsmString email;		

		[ActionSection("Miscellaneous Properties")]
		
		//Debugging
		[Tooltip("Turn on the provide the debug info.")] 
		public bool log;
		
		public PVUEActionsAdminGetPlayerLinkedAccountProperties()
		{	
		}
		public override void OnEnter ()
		{	
			// The field carries no RequiredField mark, so it may be left empty; a null or
			// non-wrapper value leaves acc null, so the next line throws.
			WeltaLin.AdminModels.PlayerLinkedAccount acc = playerLinkedAccount.Value as WeltaLin.AdminModels.PlayerLinkedAccount;
			PlayFab.AdminModels.PlayerLinkedAccount v = acc.playerLinkedAccount;
			
			// Platform is written as its ToString text, while the other three strings pass through
			// even when null.
			platform.Value = v.Platform.ToString();
			platformUserID.Value = v.PlatformUserId;
			username.Value = v.Username;
			email.Value = v.Email;
			
			if(log)
			{
				Debug.Log("PVUELog - Getting Player Linked Account Properties was successful! (Admin)");
			}
			
			Finish();
		}
	}
}
