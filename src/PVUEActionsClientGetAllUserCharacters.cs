/*
 * PlayMaker action that asks the PlayFab client API for every character owned by the given player.
 * When the asynchronous reply arrives, it stores each returned entry in the characters array as a
 * ScriptableObject wrapper. OnEnter only sends the request, and the action stays running until the
 * success callback calls Finish. A failure instead records the error text and fires errorEvent
 * without calling Finish.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;
using WeltaLin.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory ("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip ("Lists all of the characters that belong to a specific user. CharacterIds are not globally unique; characterId must be evaluated with the parent PlayFabId to guarantee uniqueness.")]
	public class PVUEActionsClientGetAllUserCharacters : FsmStateAction
	{		
		[ActionSection ("Request Properties")]

		[Tooltip ("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString playfabID;

		[ActionSection ("Response Properties")]

		[UIHint (UIHint.Variable)]
		[ArrayEditor (typeof (WeltaLin.ClientModels.CharacterResult))]
		[Tooltip ("The requested list of characters. (Read Only)")]
		public FsmArray characters;

		[ActionSection ("Miscellaneous Properties")]
		[Tooltip ("Gets the error string fired.")]
		public FsmString error;

		[Tooltip ("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip ("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
			


		public override void OnEnter()
		{
			var request = new ListUsersCharactersRequest
			{
				PlayFabId = playfabID.Value,
			};

			// Both lambdas run later, after OnEnter has returned, so characters is only written
			// once the reply comes back.
			PlayFabClientAPI.GetAllUsersCharacters(request, result =>
				{
					// The wrapper array is sized from the reply, so index i of characters matches
					// index i of result.Characters; a player with no characters gets an empty
					// array.
					WeltaLin.ClientModels.CharacterResult[] usersCharacters = new WeltaLin.ClientModels.CharacterResult[result.Characters.Count];

					for(int i = 0; i < result.Characters.Count; i++)
					{
						usersCharacters[i] = ScriptableObject.CreateInstance<WeltaLin.ClientModels.CharacterResult>();

						usersCharacters[i].characterResult = result.Characters[i];
					}

					characters.Values = usersCharacters;

					// Debug that the link was successful.
					if(log)
					{
						Debug.Log("PVUELog - Getting All User Characters was successful (Client)!");
					}

					Finish();
				}, errorCall =>
				{
					// The failure is logged whether or not log is on, while the success message
					// depends on it.
					Debug.Log("PVUELog - There was an error Getting All User Characters (Client)! The error is: '" + errorCall.Error + "'!");
					error.Value = errorCall.Error.ToString();
					Fsm.Event (errorEvent);

				});// END OF GetAllUsersCharacters
		}
	}
}
