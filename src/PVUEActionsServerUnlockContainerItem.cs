/*
 * Unlocks a container chosen by catalog item ID rather than by instance. The request names the
 * player, the container's ItemId, an optional catalog version and an optional character, and it
 * carries no key ID. The success path copies the unlocked container and key instance IDs, wraps
 * each granted item in its own ScriptableObject, and splits the granted currency dictionary into
 * parallel key and value arrays before Finish. Failure stores the error text and fires errorEvent.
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
	[Tooltip("Searches target inventory for an ItemInstance matching the given CatalogItemId, if necessary unlocks it using an appropriate key, and returns the contents of the opened container. If the container (and key when relevant) are consumable (RemainingUses > 0), their RemainingUses will be decremented, consistent with the operation of ConsumeItem.")]
	public class PVUEActionsServerUnlockContainerItem : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[RequiredField]
		[Tooltip("PlayFab unique identifier of the user whose virtual currency balance is to be increased.")]
		public FsmString playfabID;
		[RequiredField]
		[Tooltip("Catalog ItemId of the container type to unlock.")]
		public FsmString containerItemID;
		[Tooltip("Specifies the catalog version that should be used to determine container contents. If unspecified, uses default/primary catalog.")]
		public FsmString catalogVersion;
		[Tooltip("Unique PlayFab assigned ID for a specific character owned by a user")]
		public FsmString characterID;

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
			// Unlike the instance-based unlock, this request has no key field, and only the
			// catalog ItemId identifies the container.
			var request = new UnlockContainerItemRequest
			{
				ContainerItemId = containerItemID.Value,
				PlayFabId = playfabID.Value,
				CharacterId = characterID.Value,
				CatalogVersion = catalogVersion.Value
			};

			PlayFabServerAPI.UnlockContainerItem(request, result =>
			{
				unlockedItemInstanceID.Value = result.UnlockedItemInstanceId;
				// The value is written as received, even when the unlock used no key, and
				// overwrites the previous value.
				unlockedWithItemInstanceID.Value = result.UnlockedWithItemInstanceId;
				// One wrapper is made per granted item, in response order. An empty grant gives an
				// empty array that replaces the old one.
				ItemInstance[] ItemInstancesArray = new ItemInstance[result.GrantedItems.Count];
				for (int i = 0; i < result.GrantedItems.Count; i++) {
					ItemInstancesArray[i] = ScriptableObject.CreateInstance<ItemInstance>();
					ItemInstancesArray[i].itemInstance = result.GrantedItems[i];
				}
				grantedItems.Values = ItemInstancesArray;
				// Keys and Values of the same Dictionary enumerate in matching order, so the two
				// lists stay aligned by index. For instance, a grant of 25 of currency "A" puts
				// "A" at index 0 of the keys and 25 at index 0 of the values.
				List<string> VirtualCurrency_KeysList = new List<string>(result.VirtualCurrency.Keys);
				List<uint> VirtualCurrency_ValuesList = new List<uint>(result.VirtualCurrency.Values);
				VirtualCurrency_Keys.Values = VirtualCurrency_KeysList.ToArray();
				// Values are converted one by one from uint to boxed int for the Int array. An
				// amount over 2,147,483,647 makes Convert.ToInt32 throw OverflowException inside
				// the callback.
				VirtualCurrency_Values.Values = new System.Object[VirtualCurrency_ValuesList.Count];
				for (int i = 0; i < VirtualCurrency_ValuesList.Count; i++)
				{
					VirtualCurrency_Values.Values[i] = Convert.ToInt32(VirtualCurrency_ValuesList[i]);
				}

				if (log == true)
				{
					Debug.Log("PVUELog - Unlocking Container Item was successful (Server)!");
				}
				Finish();

			}, errorCall =>
			{
				Debug.Log("PVUELog - There was an error Unlocking Container Item (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			});
		}
	}
}
