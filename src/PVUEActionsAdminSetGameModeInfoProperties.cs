/*
 * Builds a new PlayFab GameModeInfo from a mode name and player count limits, wraps it in a fresh
 * WeltaLin GameModeInfo ScriptableObject and stores that in the gameMode variable. Nothing is
 * sent, and OnEnter finishes in the same frame.
 */
using System;
using UnityEngine;
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;
using PlayFab;
using PlayFab.AdminModels;


namespace HutongGames.PlayMaker.Actions {
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Sets the Game Mode Info properties.")]
	public class PVUEActionsAdminSetGameModeInfoProperties : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Specific game mode type.")]
		public FsmString gameModeType;
		
		[Tooltip("Minimum user count required for this Game Server Instance to continue (usually 1).")]
		public FsmInt minPlayerCount;
		
		[Tooltip("Maximum user count a specific Game Server Instance can support.")]
		public FsmInt maxPlayerCount;


		[ActionSection("Response Properties")]
		[RequiredField]
		[UIHint(UIHint.Variable)]
		[Tooltip("The Game Mode Info Array to Add to.")]
		[ObjectType(typeof(WeltaLin.AdminModels.GameModeInfo))]
		public FsmObject gameMode;


		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public override void OnEnter()
		{
			PlayFab.AdminModels.GameModeInfo createGameMode = new PlayFab.AdminModels.GameModeInfo();
			createGameMode.Gamemode = gameModeType.Value;
			// Convert.ToUInt32 turns each int count into a uint and throws OverflowException for a
			// negative value: a count of 4 gives 4, and -1 throws.
			createGameMode.MinPlayerCount = (uint)Convert.ToUInt32((int)minPlayerCount.Value);
			createGameMode.MaxPlayerCount = (uint)Convert.ToUInt32((int)maxPlayerCount.Value);
			// A new wrapper is made on each run and replaces whatever gameMode held.
			WeltaLin.AdminModels.GameModeInfo storeGameMode = ScriptableObject.CreateInstance<WeltaLin.AdminModels.GameModeInfo>();
			storeGameMode.gameModeInfo = createGameMode;
			gameMode.Value = storeGameMode;
			Finish();
		}
	}
}
