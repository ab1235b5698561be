/*
 * Opens one container instance in a player's inventory, optionally for a character, with an
 * optional key instance and catalog version, and turns the response into FSM variables. OnEnter
 * sends the request and returns. On success it copies the container and key instance IDs, wraps
 * each granted item in a new ScriptableObject, and splits the granted virtual currency dictionary
 * into parallel key and value arrays. The failure callback stores the error text and fires
 * errorEvent without finishing.
 */
namespace HutongGames.PlayMaker.Actions
{
	using UnityEngine;
	using PlayFab;
	using PlayFab.ServerModels;
	using System.Collections.Generic;
	using WeltaLin.ServerModels;
	using System;
	using ItemInstance = WeltaLin.ServerModels.ItemInstance;

	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Opens the specified container, with the specified key (when required), and returns the contents of the opened container. If the container (and key when relevant) are consumable (RemainingUses > 0), their RemainingUses will be decremented, consistent with the operation of ConsumeItem.")]
	public class PVUEActionsServerUnlockContainerInstance : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[RequiredField]
		[Tooltip("PlayFab unique identifier of the user whose virtual currency balance is to be increased.")]
		public FsmString playfabID;
		[RequiredField]
		[Tooltip("ItemInstanceId of the container to unlock.")]
		public FsmString containerItemInstanceID;
		[Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
		public FsmString characterID;
		[Tooltip("ItemInstanceId of the key that will be consumed by unlocking this container. If the container requires a key, this parameter is required.")]
		public FsmString keyItemInstanceID;
		[Tooltip("Specifies the catalog version that should be used to determine container contents. If unspecified, uses catalog associated with the item instance.")]
		public FsmString catalogVersion;

		[ActionSection("Response Properties")]

		[Tooltip("Unique instance identifier of the container unlocked. (Read Only)")]
		public FsmString unlockedItemInstanceID;
		[Tooltip("Unique instance identifier of the key used to unlock the container, if applicable. (Read Only)")]
		public FsmString unlockedWithItemInstanceID;
		[Tooltip("Items granted to the player as a result of unlocking the container. (Read Only)")]
		[ArrayEditor(typeof(ItemInstance))]
		[UIHint(UIHint.FsmObject)]
		public FsmArray grantedItems;
		[Tooltip("Virtual currency granted to the player as a result of unlocking the container. Key (String) of Key-Value Pair. (Read Only)")]
		[ArrayEditor(VariableType.String)]
		public FsmArray VirtualCurrency_Keys;
		[Tooltip("Virtual currency granted to the player as a result of unlocking the container. Value (Int) of Key-Value Pair. (Read Only)")]
		[ArrayEditor(VariableType.Int)]
		public FsmArray VirtualCurrency_Values;


		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			// Only playfabID and containerItemInstanceID carry RequiredField. The optional fields
			// are passed with whatever their FSM variables hold, which may be empty or null.
			var request = new UnlockContainerInstanceRequest
			{
				ContainerItemInstanceId = containerItemInstanceID.Value,
				PlayFabId = playfabID.Value,
				CharacterId = characterID.Value,
				KeyItemInstanceId = keyItemInstanceID.Value,
				CatalogVersion = catalogVersion.Value
			};

			PlayFabServerAPI.UnlockContainerInstance(request, result =>
			{
				unlockedItemInstanceID.Value = result.UnlockedItemInstanceId;
				// The value is written as received, so an unlock that needed no key still
				// overwrites the previous value.
				unlockedWithItemInstanceID.Value = result.UnlockedWithItemInstanceId;
				// Each granted item gets one ScriptableObject wrapper, in response order. A
				// container that grants no items yields an empty array.
				ItemInstance[] ItemInstancesArray = new ItemInstance[result.GrantedItems.Count];
				for (int i = 0; i < result.GrantedItems.Count; i++) {
					ItemInstancesArray[i] = ScriptableObject.CreateInstance<ItemInstance>();
					ItemInstancesArray[i].itemInstance = result.GrantedItems[i];
				}
				grantedItems.Values = ItemInstancesArray;
				// The currency dictionary is split into two lists from Keys and Values. A
				// Dictionary enumerates both in the same order, so index i of VirtualCurrency_Keys
				// and VirtualCurrency_Values describes the same currency; for example, keys
				// ["A","B"] pair with values [50,10].
				List<string> VirtualCurrency_KeysList = new List<string>(result.VirtualCurrency.Keys);
				List<uint> VirtualCurrency_ValuesList = new List<uint>(result.VirtualCurrency.Values);
				VirtualCurrency_Keys.Values = VirtualCurrency_KeysList.ToArray();
				// The values array is object-typed and filled one element at a time, because the
				// amounts arrive as uint and the Int array holds boxed ints. Convert.ToInt32
				// throws OverflowException for an amount above 2,147,483,647.
				VirtualCurrency_Values.Values = new System.Object[VirtualCurrency_ValuesList.Count];
				for (int i = 0; i < VirtualCurrency_ValuesList.Count; i++)
				{
					VirtualCurrency_Values.Values[i] = Convert.ToInt32(VirtualCurrency_ValuesList[i]);
				}

				if (log == true)
				{
					Debug.Log("PVUELog - Unlocking Container Instance was successful (Server)!");
				}
				Finish();

			}, errorCall =>
			{
				Debug.Log("PVUELog - There was an error Unlocking Container Instance (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			});
		}
	}
}
