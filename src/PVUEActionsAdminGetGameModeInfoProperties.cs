/*
 * Reads the first element of an FsmArray of game-mode wrappers and copies the PlayFab game mode's
 * name and its minimum and maximum player counts into FSM outputs, then calls Finish. Any further
 * elements in the array are ignored.
 */
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;
using PlayFab;
using PlayFab.AdminModels;
using PlayFab.ExtensionMyMessageBox;
using System;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{	
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Game Mode Info properties.")]
	public class PVUEActionsAdminGetGameModeInfoProperties : FsmStateAction
	{
		//Action Properties
		[ActionSection("Request Properties")]
		
		[RequiredField]
		[UIHint(UIHint.Variable)]
		[Tooltip ("The Game Mode Info. (NOTE: Should only be a stored Game Mode Info; will only use the first index)")]
		[ArrayEditor(typeof(WeltaLin.AdminModels.GameModeInfo))]
		public FsmArray gameMode;

		[ActionSection("Response Properties")]

		[Tooltip ("Specific game mode type. (Read Only)")]
		public FsmString theGameMode;
		
		[Tooltip ("Minimum user count required for this Game Server Instance to continue (usually 1). (Read Only)")]
		public FsmInt minPlayerCount;

		[Tooltip ("Maximum user count a specific Game Server Instance can support. (Read Only)")]
		public FsmInt maxPlayerCount;

		[ActionSection("Miscellaneous Properties")]

		//Error
		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		//Debugging
		[Tooltip("Turn on the provide the debug info.")] 
		public bool log;
		
		//Events
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public PVUEActionsAdminGetGameModeInfoProperties()
		{	
		}
		public override void OnEnter ()
		{	
			// Index 0 is fixed, so an empty array throws, and a non-wrapper element leaves gmInfo
			// null, so the next line throws.
			WeltaLin.AdminModels.GameModeInfo gmInfo = gameMode.Values[0] as WeltaLin.AdminModels.GameModeInfo;
			
			PlayFab.AdminModels.GameModeInfo gm = gmInfo.gameModeInfo;
			theGameMode.Value = gm.Gamemode;
			// Player counts are narrowed with Convert.ToInt32, which throws OverflowException
			// above int.MaxValue; a count such as 8 passes through unchanged.
			minPlayerCount.Value = Convert.ToInt32(gm.MinPlayerCount);
			maxPlayerCount.Value = Convert.ToInt32(gm.MaxPlayerCount);
			
			Finish ();
		}
	}
}
