/*
 * Picks the game-mode wrapper at a given index of an FsmArray, copies the PlayFab game mode's name
 * and its minimum and maximum player counts into FSM outputs, and stores the chosen wrapper in an
 * FsmObject for later states. OnEnter does all of this in one pass and then calls Finish.
 */
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;
using PlayFab;
using PlayFab.AdminModels;
using PlayFab.ExtensionMyMessageBox;
using System;
using System.Linq;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{	
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Game Mode Info properties using given index.")]
	public class PVUEActionsAdminGetGameModeInfoPropertiesFromIndex : FsmStateAction
	{
		//Action Properties
		[ActionSection("Request Properties")]
		
		[RequiredField]
		[UIHint(UIHint.Variable)]
		[Tooltip ("Array of Game Mode Info.")]
		[ArrayEditor(typeof(WeltaLin.AdminModels.GameModeInfo))]
		public FsmArray gameModes;
		
		[Tooltip("The index of the item requested from the Game Mode Info.")]
		public FsmInt index;

		[ActionSection("Response Properties")]

		[Tooltip ("Specific game mode type. (Read Only)")]
		public FsmString gameMode;
		
		[Tooltip ("Minimum user count required for this Game Server Instance to continue (usually 1). (Read Only)")]
		public FsmInt minPlayerCount;

		[Tooltip ("Maximum user count a specific Game Server Instance can support. (Read Only)")]
		public FsmInt maxPlayerCount;

		[UIHint(UIHint.Variable)]
		[Tooltip("Store the current Game Mode Info.")]
		[ObjectType(typeof(WeltaLin.AdminModels.GameModeInfo))]
		public FsmObject storeGameModeInfo;

		[ActionSection("Miscellaneous Properties")]

		//Error
		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		//PlayFab Debug
		//Debugging
		[Tooltip("Turn on the provide the debug info.")] 
		public bool log;
		
		//Events
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public PVUEActionsAdminGetGameModeInfoPropertiesFromIndex()
		{	
		}
		public override void OnEnter ()
		{	
			// An index outside the array throws, and an element that isn't a game-mode wrapper
			// leaves gm null, so the next line throws.
			WeltaLin.AdminModels.GameModeInfo gm = gameModes.Values[index.Value] as WeltaLin.AdminModels.GameModeInfo;
			
			PlayFab.AdminModels.GameModeInfo item = gm.gameModeInfo;
			gameMode.Value = item.Gamemode;
			// Both counts go through Convert.ToInt32, which throws OverflowException above
			// int.MaxValue; a maximum of 16 stays 16.
			minPlayerCount.Value = Convert.ToInt32(item.MinPlayerCount);
			maxPlayerCount.Value = Convert.ToInt32(item.MaxPlayerCount);

			// The wrapper is stored last, so if an earlier step throws, storeGameModeInfo keeps
			// its previous value.
			storeGameModeInfo.Value = gm;		
			
			Finish ();
		}
	}
}
