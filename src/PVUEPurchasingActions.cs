using System.Collections.Generic;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;
using ItemInstance = WeltaLin.ClientModels.ItemInstance;
using VirtualCurrencyRechargeTime = WeltaLin.ClientModels.VirtualCurrencyRechargeTime;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// Confirms with the payment provider that the purchase was approved (if applicable) and adjusts inventory and virtual currency balances as appropriate.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client"), Tooltip("Confirms with the payment provider that the purchase was approved (if applicable) and adjusts inventory and virtual currency balances as appropriate.")]
	public class PVUEActionsClientConfirmPurchase : FsmStateAction
	{
		#region Variables
		/// <summary>
		/// Purchase order identifier returned from StartPurchase.
		/// </summary>
		[ActionSection("Request Properties")]
		
		[RequiredField, Tooltip("Purchase order identifier returned from StartPurchase.")]
		public FsmString orderID;
		/// <summary>
		/// Purchase order identifier. Date and time of the purchase. Array of items purchased.
		/// </summary>
		[ActionSection("Response Properties")]
		
		[Tooltip("Purchase order identifier. (Read Only)")]
		public FsmString orderIDResponse;
		
		[Tooltip("Date and time of the purchase.")]
		public FsmString purchaseDate;
		
		[Tooltip("Array of items purchased. (Read Only)")]
		[ArrayEditor(typeof(ItemInstance), "", 0, 0, 65536)]
		public FsmArray items;
		/// <summary>
		/// Gets or sets the error string fired.
		/// </summary>
		[ActionSection("Miscellaneous Properties")]
		
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		/// <summary>
		/// Turn on the provide the debug info.
		/// </summary>
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		/// <summary>
		/// Fire this event when a Login error is received.
		/// </summary>
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		#endregion

		/// <summary>
		/// Confirms an order started elsewhere and copies the order id, purchase date and purchased
		/// items back into FSM variables.
		/// </summary>
		public override void OnEnter()
		{
			var request = new ConfirmPurchaseRequest
			{
				OrderId = orderID.Value
			};

			PlayFabClientAPI.ConfirmPurchase(request, (result) => {
				orderIDResponse.Value = result.OrderId;
				// The date is stored as text, so its format follows the current culture of
				// ToString.
				purchaseDate.Value = result.PurchaseDate.ToString();
				// Each SDK item is wrapped in a created ItemInstance so it can be held in an
				// FsmArray whose element type is ItemInstance.
				ItemInstance[] itemInstances = new ItemInstance[result.Items.Count];
				for(int z = 0; z < result.Items.Count; z++)
				{
					itemInstances[z] = ItemInstance.CreateInstance<ItemInstance>();
					itemInstances[z].itemInstance = result.Items[z];
				}
				// Replaces the whole array; an empty purchase yields an empty array, not the old
				// contents.
				items.Values = itemInstances;
				if (log) UnityEngine.Debug.Log("PVUELog - Confirming Purchase was successful (Client)!");
				Finish();
			}, (errorCall) => {
				UnityEngine.Debug.Log("PVUELog - There was an error Confirming Purchase (Client)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			});
		}
	}
	
	/// <summary>
	/// Consume uses of a consumable item. When all uses are consumed, it will be removed from the player's inventory.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client"), Tooltip("Consume uses of a consumable item. When all uses are consumed, it will be removed from the player's inventory.")]
	public class PVUEActionsClientConsumeItem : FsmStateAction
	{
		#region Variables
		/// <summary>
		/// Unique instance identifier of the item to be consumed. Number of uses to consume from the item. Unique PlayFab assigned ID for a specific character owned by a user.
		/// </summary>
		[ActionSection("Request Properties")]
		
		[RequiredField, Tooltip("Unique instance identifier of the item to be consumed.")]
		public FsmString itemInstanceID;
		
		[RequiredField, Tooltip("Number of uses to consume from the item.")]
		public FsmInt consumeCount;
		
		[Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
		public FsmString characterID;
		/// <summary>
		/// Unique instance identifier of the item with uses consumed. Number of uses remaining on the item.
		/// </summary>
		[ActionSection("Response Properties")]
		
		[Tooltip("Unique instance identifier of the item with uses consumed.")]
		public FsmString itemID;
		
		[Tooltip("Number of uses remaining on the item.")]
		public FsmInt remainingUses;
		/// <summary>
		/// Gets or sets the error string fired.
		/// </summary>
		[ActionSection("Miscellaneous Properties")]
		
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		/// <summary>
		/// Turn on the provide the debug info.
		/// </summary>
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		/// <summary>
		/// Fire this event when a Login error is received.
		/// </summary>
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		#endregion

		/// <summary>
		/// An empty characterID is passed as is; the response copies the instance id and remaining
		/// uses.
		/// </summary>
		public override void OnEnter()
		{
			var request = new ConsumeItemRequest
			{
				ItemInstanceId = itemInstanceID.Value,
				ConsumeCount = consumeCount.Value,
				CharacterId = characterID.Value
			};

			PlayFabClientAPI.ConsumeItem(request, (result) => {
				itemID.Value = result.ItemInstanceId;
				// remainingUses is what the service reports after consumption.
				remainingUses.Value = result.RemainingUses;
				if (log) UnityEngine.Debug.Log("PVUELog - Consuming Item was successful (Client)!");
				Finish();
			}, (errorCall) => {
				UnityEngine.Debug.Log("PVUELog - There was an error Consuming Item (Client)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			});
		}
	}
	
	/// <summary>
	/// Retrieves the specified character's current inventory of virtual goods.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client"), Tooltip("Retrieves the specified character's current inventory of virtual goods.")]
	public class PVUEActionsClientGetCharacterInventory : FsmStateAction
	{
		#region Variables
		/// <summary>
		/// Unique PlayFab assigned ID for a specific character owned by a user.
		/// </summary>
		[ActionSection("Request Properties")]
		
		[RequiredField, Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
		public FsmString characterID;
		
		[Tooltip("Used to limit results to only those from a specific catalog version.")]
		public FsmString catalogVersion;
		/// <summary>
		/// Unique identifier of the character for this inventory. Array of inventory items belonging to the character. Array of virtual currency balance(s) belonging to the character. Array of virtual currency balance(s) belonging to the character. Array of remaining times and timestamps for virtual currencies. Array of remaining times and timestamps for virtual currencies.
		/// </summary>
		[ActionSection("Response Properties")]
		
		[Tooltip("Unique identifier of the character for this inventory. (Read Only)")]
		public FsmString characterIDResponse;
		
		[UIHint(UIHint.Variable), ArrayEditor(typeof(ItemInstance), "", 0, 0, 65536), Tooltip("Array of inventory items belonging to the character. (Read Only)")]
		public FsmArray inventory;
		
		[ArrayEditor(VariableType.String, "", 0, 0, 65536), Tooltip("Array of virtual currency balance(s) belonging to the character. Key of Key-Value Pair. (Read Only)")]
		public FsmArray VirtualCurrency_Keys;
		
		[ArrayEditor(VariableType.Int, "", 0, 0, 65536), Tooltip("Array of virtual currency balance(s) belonging to the character. Value of Key-Value Pair. (Read Only)")]
		public FsmArray VirtualCurrency_Values;
		
		[ArrayEditor(VariableType.String, "", 0, 0, 65536), Tooltip("Array of remaining times and timestamps for virtual currencies. Key of Key-Value Pair. (Read Only)")]
		public FsmArray VirtualCurrencyRecharge_Keys;
		
		[UIHint(UIHint.Variable), ArrayEditor(typeof(VirtualCurrencyRechargeTime), "", 0, 0, 65536), Tooltip("Array of remaining times and timestamps for virtual currencies. Value of Key-Value Pair. (Read Only)")]
		public FsmArray VirtualCurrencyRecharge_Values;
		/// <summary>
		/// Gets or sets the error string fired.
		/// </summary>
		[ActionSection("Miscellaneous Properties")]
		
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		/// <summary>
		/// Turn on the provide the debug info.
		/// </summary>
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		/// <summary>
		/// Fire this event when a Login error is received.
		/// </summary>
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		#endregion

		/// <summary>
		/// Fills parallel key and value arrays from the service's currency and recharge
		/// dictionaries so the FSM can read them by index.
		/// </summary>
		public override void OnEnter()
		{
			var request = new GetCharacterInventoryRequest
			{
				CharacterId = characterID.Value,
				CatalogVersion = catalogVersion.Value
			};

			PlayFabClientAPI.GetCharacterInventory(request, (result) => {
				characterIDResponse.Value = result.CharacterId;
				// One wrapper object is created per inventory item on every call.
				ItemInstance[] itemInstances = new ItemInstance[result.Inventory.Count];
				for(int z = 0; z < result.Inventory.Count; z++)
				{
					itemInstances[z] = ItemInstance.CreateInstance<ItemInstance>();
					itemInstances[z].itemInstance = result.Inventory[z];
				}
				inventory.Values = itemInstances;
				// Keys and Values of the same unchanged dictionary enumerate in matching order, so
				// index i in the key array pairs with index i in the value array.
				List<string> tempVCKeys = new List<string>(result.VirtualCurrency.Keys);
				List<int> tempVCValues = new List<int>(result.VirtualCurrency.Values);
				List<string> tempVCRKeys = new List<string>(result.VirtualCurrencyRechargeTimes.Keys);
				List<PlayFab.ClientModels.VirtualCurrencyRechargeTime> tempVCRValues = new List<PlayFab.ClientModels.VirtualCurrencyRechargeTime>(result.VirtualCurrencyRechargeTimes.Values);
				VirtualCurrency_Keys.Values = tempVCKeys.ToArray();
				VirtualCurrency_Values.Values = new object[tempVCValues.Count];
				for (int i = 0; i < tempVCValues.Count; i++)
				{
					// Values are boxed as int because the FsmArray is declared with Int elements.
					VirtualCurrency_Values.Values[i] = System.Convert.ToInt32(tempVCValues[i]);
				}
				VirtualCurrencyRecharge_Keys.Values = tempVCRKeys.ToArray();
				// This placeholder array is overwritten a few lines below by the wrapped recharge
				// times.
				VirtualCurrencyRecharge_Values.Values = new object[tempVCRValues.Count];
				VirtualCurrencyRechargeTime[] rechargeTimes = new VirtualCurrencyRechargeTime[result.VirtualCurrencyRechargeTimes.Count];
				for(int z = 0; z < result.VirtualCurrencyRechargeTimes.Count; z++)
				{
					rechargeTimes[z] = VirtualCurrencyRechargeTime.CreateInstance<VirtualCurrencyRechargeTime>();
					// tempVCRValues keeps the dictionary's value order, so rechargeTimes[z] lines
					// up with VirtualCurrencyRecharge_Keys[z].
					rechargeTimes[z].virtualCurrencyRechargeTime = tempVCRValues[z];
				}
				VirtualCurrencyRecharge_Values.Values = rechargeTimes;
				if (log) UnityEngine.Debug.Log("PVUELog - Getting Character Inventory was successful (Client)!");
				Finish();
			}, (errorCall) => {
				UnityEngine.Debug.Log("PVUELog - There was an error Getting Character Inventory (Client)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			});
		}
	}

	/// <summary>
	/// For payments flows where the provider requires playfab (the fulfiller) to initiate the transaction, but the client completes the rest of the flow. In the Xsolla case, the token returned here will be passed to Xsolla by the client to create a cart. Poll GetPurchase using the returned OrderId once you've completed the payment.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client"), Tooltip("For payments flows where the provider requires playfab (the fulfiller) to initiate the transaction, but the client completes the rest of the flow. In the Xsolla case, the token returned here will be passed to Xsolla by the client to create a cart. Poll GetPurchase using the returned OrderId once you've completed the payment.")]
	public class PVUEActionsClientGetPaymentToken : FsmStateAction
	{
		#region Variables
		/// <summary>
		/// The name of service to provide the payment token. Allowed Values are: xsolla.
		/// </summary>
		[ActionSection("Request Properties")]
		
		[RequiredField, Tooltip("The name of service to provide the payment token. Allowed Values are: xsolla.")]
		public FsmString tokenProvider;
		/// <summary>
		/// PlayFab's purchase order identifier. The token from provider.
		/// </summary>
		[ActionSection("Response Properties")]
		
		[Tooltip("PlayFab's purchase order identifier.")]
		public FsmString orderID;
		
		[Tooltip("The token from provider.")]
		public FsmString providerToken;
		/// <summary>
		/// Gets or sets the error string fired.
		/// </summary>
		[ActionSection("Miscellaneous Properties")]
		
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		/// <summary>
		/// Turn on the provide the debug info.
		/// </summary>
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		/// <summary>
		/// Fire this event when a Login error is received.
		/// </summary>
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		#endregion

		/// <summary>
		/// Requests a provider token and returns the order id to poll with GetPurchase once payment
		/// is done.
		/// </summary>
		public override void OnEnter()
		{
			var request = new GetPaymentTokenRequest
			{
				TokenProvider = tokenProvider.Value
			};

			PlayFabClientAPI.GetPaymentToken(request, (result) => {
				orderID.Value = result.OrderId;
				// The token goes unchanged into an FSM string for the client to hand to the
				// provider.
				providerToken.Value = result.ProviderToken;
				if (log) UnityEngine.Debug.Log("PVUELog - Getting Payment Token was successful (Client)!");
				Finish();
			}, (errorCall) => {
				UnityEngine.Debug.Log("PVUELog - There was an error Getting Payment Token (Client)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			});
		}
	}
	
	/// <summary>
	/// Retrieves a completed purchase along with its current PlayFab status.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client"), Tooltip("Retrieves a completed purchase along with its current PlayFab status.")]
	public class PVUEActionsClientGetPurchase : FsmStateAction
	{
		#region Variables
		/// <summary>
		/// Purchase order identifier.
		/// </summary>
		[ActionSection("Request Properties")]
		
		[RequiredField, Tooltip("Purchase order identifier.")]
		public FsmString orderID;
		/// <summary>
		/// Purchase order identifier. Payment provider used for transaction (If not VC). Provider transaction ID (If not VC). PlayFab transaction status. Date and time of the purchase.
		/// </summary>
		[ActionSection("Response Properties")]
		
		[Tooltip("Purchase order identifier. (Read Only)")]
		public FsmString orderIDResponse;
		
		[Tooltip("Payment provider used for transaction (If not VC). (Read Only)")]
		public FsmString paymentProvider;
		
		[Tooltip("Provider transaction ID (If not VC). (Read Only)")]
		public FsmString transactionID;
		
		[Tooltip("PlayFab transaction status. (Read Only)")]
		public FsmString transactionStatus;
		
		[Tooltip("Date and time of the purchase. (Read Only)")]
		public FsmString purchaseDate;
		/// <summary>
		/// Gets or sets the error string fired.
		/// </summary>
		[ActionSection("Miscellaneous Properties")]
		
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		/// <summary>
		/// Turn on the provide the debug info.
		/// </summary>
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		/// <summary>
		/// Fire this event when a Login error is received.
		/// </summary>
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		#endregion

		/// <summary>
		/// Looks up an order by id and copies its provider, transaction and status fields as text.
		/// </summary>
		public override void OnEnter()
		{
			var request = new GetPurchaseRequest
			{
				OrderId = orderID.Value
			};

			PlayFabClientAPI.GetPurchase(request, (result) => {
				orderIDResponse.Value = result.OrderId;
				// Provider and transaction id may be empty for virtual currency purchases, per the
				// field tooltips.
				paymentProvider.Value = result.PaymentProvider;
				transactionID.Value = result.TransactionId;
				transactionStatus.Value = result.TransactionStatus;
				// Stored via ToString, so the text format depends on the current culture.
				purchaseDate.Value = result.PurchaseDate.ToString();
				if (log) UnityEngine.Debug.Log("PVUELog - Getting Purchase was successful (Client)!");
				Finish();
			}, (errorCall) => {
				UnityEngine.Debug.Log("PVUELog - There was an error Getting Purchase (Client)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			});
		}
	}
	
	/// <summary>
	/// Retrieves the user's current inventory of virtual goods.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client"), Tooltip("Retrieves the user's current inventory of virtual goods.")]
	public class PVUEActionsClientGetUserInventory : FsmStateAction
	{
		#region Variables
		/// <summary>
		/// Array of inventory items belonging to the user. Array of virtual currency balance(s) belonging to the user. Array of virtual currency balance(s) belonging to the user. Array of remaining times and timestamps for virtual currencies. Array of remaining times and timestamps for virtual currencies.
		/// </summary>
		[ActionSection("Response Properties")]
		
		[UIHint(UIHint.Variable), ArrayEditor(typeof(ItemInstance), "", 0, 0, 65536), Tooltip("Array of inventory items belonging to the user.")]
		public FsmArray inventory;
		
		[ArrayEditor(VariableType.String, "", 0, 0, 65536), Tooltip("Array of virtual currency balance(s) belonging to the user. Key of Key-Value Pair. (Read Only)")]
		public FsmArray VirtualCurrency_Keys;
		
		[ArrayEditor(VariableType.Int, "", 0, 0, 65536), Tooltip("Array of virtual currency balance(s) belonging to the user. Value of Key-Value Pair. (Read Only)")]
		public FsmArray VirtualCurrency_Values;
		
		[ArrayEditor(VariableType.String, "", 0, 0, 65536), Tooltip("Array of remaining times and timestamps for virtual currencies. Key of Key-Value Pair. (Read Only)")]
		public FsmArray VirtualCurrencyRecharge_Keys;
		
		[UIHint(UIHint.Variable), ArrayEditor(typeof(VirtualCurrencyRechargeTime), "", 0, 0, 65536), Tooltip("Array of remaining times and timestamps for virtual currencies. Value of Key-Value Pair. (Read Only)")]
		public FsmArray VirtualCurrencyRecharge_Values;
		/// <summary>
		/// Gets or sets the error string fired.
		/// </summary>
		[ActionSection("Miscellaneous Properties")]
		
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		/// <summary>
		/// Turn on the provide the debug info.
		/// </summary>
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		/// <summary>
		/// Fire this event when a Login error is received.
		/// </summary>
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		#endregion

		/// <summary>
		/// Reads the signed-in user's inventory with an empty request and splits its dictionaries
		/// into index-aligned key and value arrays.
		/// </summary>
		public override void OnEnter()
		{
			var request = new GetUserInventoryRequest();

			PlayFabClientAPI.GetUserInventory(request, (result) => {
				ItemInstance[] itemInstances = new ItemInstance[result.Inventory.Count];
				for(int z = 0; z < result.Inventory.Count; z++)
				{
					itemInstances[z] = ItemInstance.CreateInstance<ItemInstance>();
					itemInstances[z].itemInstance = result.Inventory[z];
				}
				inventory.Values = itemInstances;
				// Keys and values come from the same dictionary, so their order matches and index
				// i pairs them.
				List<string> tempVCKeys = new List<string>(result.VirtualCurrency.Keys);
				List<int> tempVCValues = new List<int>(result.VirtualCurrency.Values);
				List<string> tempVCRKeys = new List<string>(result.VirtualCurrencyRechargeTimes.Keys);
				List<PlayFab.ClientModels.VirtualCurrencyRechargeTime> tempVCRValues = new List<PlayFab.ClientModels.VirtualCurrencyRechargeTime>(result.VirtualCurrencyRechargeTimes.Values);
				VirtualCurrency_Keys.Values = tempVCKeys.ToArray();
				VirtualCurrency_Values.Values = new object[tempVCValues.Count];
				for (int i = 0; i < tempVCValues.Count; i++)
				{
					VirtualCurrency_Values.Values[i] = System.Convert.ToInt32(tempVCValues[i]);
				}
				VirtualCurrencyRecharge_Keys.Values = tempVCRKeys.ToArray();
				// Sized from the dictionary count, which equals tempVCRValues.Count, so the loop
				// never goes out of range.
				VirtualCurrencyRechargeTime[] rechargeTimes = new VirtualCurrencyRechargeTime[result.VirtualCurrencyRechargeTimes.Count];
				for(int z = 0; z < result.VirtualCurrencyRechargeTimes.Count; z++)
				{
					rechargeTimes[z] = VirtualCurrencyRechargeTime.CreateInstance<VirtualCurrencyRechargeTime>();
					rechargeTimes[z].virtualCurrencyRechargeTime = tempVCRValues[z];
				}
				// Assigned after the loop so the FSM never sees a partly filled array.
				VirtualCurrencyRecharge_Values.Values = rechargeTimes;
				if (log) UnityEngine.Debug.Log("PVUELog - Getting User Inventory was successful (Client)!");
				Finish();
			}, (errorCall) => {
				UnityEngine.Debug.Log("PVUELog - There was an error Getting User Inventory (Client)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			});
		}
	}
}
