/*
 * Grants a character to the player through the PlayFab client API, using a catalog item ID, a
 * display name and an optional catalog version. It then copies the new character's ID, type and
 * result flag from the reply into FSM variables. Output is written only in the success callback,
 * which then calls Finish. A failure logs, stores the error text and fires errorEvent instead.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;
using WeltaLin.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory ("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip ("Grants the specified character type to the user. CharacterIds are not globally unique; characterId must be evaluated with the parent PlayFabId to guarantee uniqueness.")]
	public class PVUEActionsClientGrantCharacterToUser : FsmStateAction
	{
		[ActionSection ("Request Properties")]

		[RequiredField]
		[Tooltip("Catalog item identifier of the item in the user's inventory that corresponds to the character in the catalog to be created.")]
		public FsmString itemID;

		[RequiredField]
		[Tooltip("Non-unique display name of the character being granted.")]
		public FsmString characterName;

		[Tooltip("Catalog version from which items are to be granted.")]
		public FsmString catalogVersion;



		[ActionSection ("Response Properties")]

		[Tooltip("Catalog version from which items are to be granted.")]
		public FsmString characterID;

		/// <summary>
		/// Filled with the character type the reply reports for the new character.
		/// </summary>
		[Tooltip("Catalog item identifier of the item in the user's inventory that corresponds to the character in the catalog to be created.")]
		public FsmString characterType;

		/// <summary>
		/// Receives the Result flag from the reply.
		/// </summary>
		[Tooltip("Non-unique display name of the character being granted.")]
		public FsmBool theResult;


		[ActionSection ("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;



		public override void OnEnter()
		{
			var request = new GrantCharacterToUserRequest
			{
				ItemId = itemID.Value,
				CharacterName = characterName.Value,
				CatalogVersion = catalogVersion.Value
			};

			PlayFabClientAPI.GrantCharacterToUser(request, result =>
				{
					// These outputs change only on success, so after a failure they may still hold
					// values from an earlier run.
					characterID.Value = result.CharacterId;
					characterType.Value = result.CharacterType;
					theResult.Value = result.Result;

					if(log)
					{
						Debug.Log("PVUELog - Granting Character To User was successful (Client)!");
					}

					Finish();
				}, errorCall =>
				{
					// Logged whether or not log is on, and Finish is not called here.
					Debug.Log("PVUELog - There was an error Granting Character To User (Client)! The error is: '" + errorCall.Error + "'!");
					error.Value = errorCall.Error.ToString();
					Fsm.Event (errorEvent);

				});// END OF GrantCharacterToUser
		}
	}
}
