/*
 * Writes custom key-value data onto one inventory item instance and removes listed keys from it
 * through the server API. OnEnter first converts the FSM arrays into the list and dictionary the
 * request needs, then sends the request. On success it optionally logs and finishes; on failure it
 * stores the error text and fires errorEvent. Nothing from the response is copied back.
 */
namespace HutongGames.PlayMaker.Actions
{
	using UnityEngine;
	using PlayFab;
	using PlayFab.ServerModels;
	using System.Collections.Generic;

	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Updates the key-value pair data tagged to the specified item, which is read-only from the client.")]
	public class PVUEActionsServerUpdateUserInventoryItemCustomData : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[RequiredField]
		[Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString playfabID;
		[RequiredField]
		[Tooltip("Unique instance identifier of the item to be modified.")]
		public FsmString itemInstanceID;
		[Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
		public FsmString characterID;
		[RequiredField]
		[Tooltip("Array of itemIds to grant to the user.")]
		[ArrayEditor(VariableType.String)]
		public FsmArray KeysToRemove;
		[Tooltip("Key-value pairs to be written to the custom data. Key (String) of Key-Value Pair. Note that keys are trimmed of whitespace, are limited in size, and may not begin with a '!' character.")]
		[ArrayEditor(VariableType.String)]
		public FsmArray Data_Keys;
		[Tooltip("Key-value pairs to be written to the custom data. Value (String) of Key-Value Pair. Note that keys are trimmed of whitespace, are limited in size, and may not begin with a '!' character.")]
		[ArrayEditor(VariableType.String)]
		public FsmArray Data_Values;

		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		

		public override void OnEnter()
		{
			// Each KeysToRemove entry is cast with as, so an element that is not a string becomes
			// null in the list instead of throwing.
			List<string> KeysToRemove_List = new List<string>();
			for (int i = 0; i < KeysToRemove.Values.Length; i++) {
				KeysToRemove_List.Add(KeysToRemove.Values[i] as string);
			}
			// Data_Keys drives the loop and Data_Values is read at the same index, so the two
			// arrays are paired by position, and Data_Values needs at least as many entries.
			// Dictionary.Add throws ArgumentException on a repeated key and ArgumentNullException
			// on a null key, both before the request is sent.
			Dictionary<string, string> Data_Dictionary = new Dictionary<string, string>();
			for (int i = 0; i < Data_Keys.Values.Length; i++) {
				Data_Dictionary.Add(Data_Keys.Values[i] as string, Data_Values.Values[i] as string);
			}
			var request = new UpdateUserInventoryItemDataRequest
			{
				PlayFabId = playfabID.Value,
				ItemInstanceId = itemInstanceID.Value,
				CharacterId = characterID.Value,
				KeysToRemove = KeysToRemove_List,
				Data = Data_Dictionary
			};

			PlayFabServerAPI.UpdateUserInventoryItemCustomData(request, result =>
			{



				if (log == true)
				{
					Debug.Log("PVUELog - Updating User Inventory Item Custom Data was successful!");
				}
				Finish();

			}, errorCall =>
			{
				Debug.Log("PVUELog - There was an error Updating User Inventory Item Custom Data! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			});
		}
	}
}
