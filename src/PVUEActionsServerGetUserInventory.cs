/*
 * Fetches a PlayFab user's inventory through the server API and spreads the reply across PlayMaker
 * FSM variables. Items are wrapped one by one in WeltaLin ItemInstance ScriptableObjects. Currency
 * balances and recharge times are each split into parallel key and value arrays that match by
 * index. Everything is written in the success callback before Finish. The error callback logs,
 * stores the error text and sends errorEvent without finishing.
 */
namespace HutongGames.PlayMaker.Actions
{
    using System.Collections.Generic;
    using WeltaLin.ServerModels;
    using PlayFab.ServerModels;
    using PlayFab;
    using UnityEngine;
    using ItemInstance = WeltaLin.ServerModels.ItemInstance;
    using VirtualCurrencyRechargeTime = WeltaLin.ServerModels.VirtualCurrencyRechargeTime;

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves the specified user's current inventory of virtual goods.")]
    public class PVUEActionsServerGetUserInventory : FsmStateAction
    {
        [ActionSection("Request Properties")]

        // GetUserInventoryRequest
        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;

        [ActionSection("Response Properties")]

        // GetUserInventoryResult
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed. (Read Only)")]
        public FsmString playfabIDResponse;
        [Tooltip("Array of inventory items belonging to the user. (Read Only)")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(ItemInstance))]
        public FsmArray inventory;
        [Tooltip("Array of virtual currency balance(s) belonging to the user. Key (String) of Key-Value Pair. (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray VirtualCurrency_Keys;
        [Tooltip("Array of virtual currency balance(s) belonging to the user. Value (Int) of Key-Value Pair. (Read Only)")]
        [ArrayEditor(VariableType.Int)]
        public FsmArray VirtualCurrency_Values;
        [Tooltip("Array of remaining times and timestamps for virtual currencies. Key (String) of Key-Value Pair. (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray VirtualCurrencyRecharge_Keys;
        [Tooltip("Array of remaining times and timestamps for virtual currencies. Value (Virtual Currency Recharge Time) of Key-Value Pair. (Read Only)")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(VirtualCurrencyRechargeTime))]
        public FsmArray VirtualCurrencyRecharge_Values;

        [ActionSection("Miscellaneous Properties")]

        // Miscellaneous Properties
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // Only the user ID is sent; no character or catalog filter is part of this request.
            GetUserInventoryRequest request = new GetUserInventoryRequest
            {
                // GetUserInventoryRequest
                PlayFabId = playfabID.Value
            };

            PlayFabServerAPI.GetUserInventory(request, result => {

                // GetUserInventoryResult
                playfabIDResponse.Value = result.PlayFabId;

                // Inventory Item Instances --> WeltaLin.ServerModels.ItemInstance
                ItemInstance[] itemInstance = new ItemInstance[result.Inventory.Count];
                for(int i = 0; i < result.Inventory.Count; i++)
                {
                    itemInstance[i] = ScriptableObject.CreateInstance<ItemInstance>();
                    itemInstance[i].itemInstance = result.Inventory[i];
                }

                // With no items, this is a zero-length array rather than null.
                inventory.Values = itemInstance;

                // Get keys
                List<string> vcListKeys = new List<string>(result.VirtualCurrency.Keys);
                List<int> vcListValues = new List<int>(result.VirtualCurrency.Values);
                List<string> recharges = new List<string>(result.VirtualCurrencyRechargeTimes.Keys);
                // Written with the full PlayFab name because the short name is aliased to the
                // WeltaLin wrapper in this namespace.
                List<PlayFab.ServerModels.VirtualCurrencyRechargeTime> rechargesList = new List<PlayFab.ServerModels.VirtualCurrencyRechargeTime>(result.VirtualCurrencyRechargeTimes.Values);

                // Transfer keys
                VirtualCurrency_Keys.Values = vcListKeys.ToArray();

                // Transfer values
                VirtualCurrency_Values.Values = new object[vcListValues.Count];
                // Values is cast back to object[] to index it; each int is stored boxed.
                for (int i = 0; i < vcListValues.Count; i++)
                {
                    ((object[])VirtualCurrency_Values.Values)[i] = System.Convert.ToInt32(vcListValues[i]);
                }

                // Transfer Charge Keys
                VirtualCurrencyRecharge_Keys.Values = recharges.ToArray();

                // Transfer Charge values
                VirtualCurrencyRecharge_Values.Values = new object[rechargesList.Count];

                // VC Recharge Times --> WeltaLin.ServerModels.VirtualCurrencyRechargeTime
                VirtualCurrencyRechargeTime[] currencyRechargeTimes = new VirtualCurrencyRechargeTime[result.VirtualCurrencyRechargeTimes.Count];
                // Index i is used for both the wrapper array and rechargesList, keeping wrapper i
                // aligned with key i of VirtualCurrencyRecharge_Keys.
                for (int i = 0; i < result.VirtualCurrencyRechargeTimes.Count; i++)
                {
                    currencyRechargeTimes[i] = ScriptableObject.CreateInstance<VirtualCurrencyRechargeTime>();
                    currencyRechargeTimes[i].virtualCurrencyRechargeTime = rechargesList[i];
                }

                VirtualCurrencyRecharge_Values.Values = currencyRechargeTimes;

                if (log)
                    Debug.Log("PVUELog - Getting User Inventory was successful (Server)!");

                // Reached only after all five outputs are set.
                Finish();
            }, errorCall => {

                Debug.Log("PVUELog - There was an error Getting User Inventory (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
