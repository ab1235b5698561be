/*
 * Fetches one character's inventory from the PlayFab server API and flattens the reply into
 * PlayMaker FSM variables. Items become an array of WeltaLin wrapper objects. The virtual currency
 * dictionary and the recharge time dictionary are each split into a key array and a value array
 * that pair up by index. All outputs are written inside the success callback before Finish. On
 * error, the callback logs the error, stores it in error and sends errorEvent instead.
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
    [Tooltip("Retrieves the specified character's current inventory of virtual goods.")]
    public class PVUEActionsServerGetCharacterInventory : FsmStateAction
    {
        [ActionSection("Request Properties")]

        // GetCharacterInventoryRequest
        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;
        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
        public FsmString characterID;
        /// <summary>
        /// Optional filter passed unchanged to CatalogVersion; it is not marked RequiredField.
        /// </summary>
        [Tooltip("Used to limit results to only those from a specific catalog version.")]
        public FsmString catalogVersion;

        [ActionSection("Response Properties")]

        // GetCharacterInventoryResult
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed. (Read Only)")]
        public FsmString playfabIDResponse;
        [Tooltip("Unique identifier of the character for this inventory. (Read Only)")]
        public FsmString characterIDResponse;
        [Tooltip("Array of inventory items belonging to the character. (Read Only)")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(ItemInstance))]
        public FsmArray inventory;
        [Tooltip("Array of virtual currency balance(s) belonging to the character. Key of Key-Value Pair. (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray VirtualCurrency_Keys;
        [Tooltip("Array of virtual currency balance(s) belonging to the character. Value of Key-Value Pair. (Read Only)")]
        [ArrayEditor(VariableType.Int)]
        public FsmArray VirtualCurrency_Values;
        [Tooltip("Array of remaining times and timestamps for virtual currencies. Key of Key-Value Pair. (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray VirtualCurrencyRecharge_Keys;
        [Tooltip("Array of remaining times and timestamps for virtual currencies. Value of Key-Value Pair. (Read Only)")]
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
            GetCharacterInventoryRequest request = new GetCharacterInventoryRequest
            {
                // GetCharacterInventoryRequest
                PlayFabId = playfabID.Value,
                CharacterId = characterID.Value,
                CatalogVersion = catalogVersion.Value
            };

            // Outputs change only inside these callbacks, so they keep their previous contents
            // until the server replies.
            PlayFabServerAPI.GetCharacterInventory(request, result => {

                // GetCharacterInventoryResult
                playfabIDResponse.Value = result.PlayFabId;
                characterIDResponse.Value = result.CharacterId;

                // Inventory Item Instances --> WeltaLin.ServerModels.ItemInstance
                ItemInstance[] itemInstance = new ItemInstance[result.Inventory.Count];
                for (int i = 0; i < result.Inventory.Count; i++)
                {
                    itemInstance[i] = ScriptableObject.CreateInstance<ItemInstance>();
                    itemInstance[i].itemInstance = result.Inventory[i];
                }

                // An empty inventory produces a zero-length array, not null, so later states can
                // iterate without a null check.
                inventory.Values = itemInstance;

                // Get keys
                List<string> vcListKeys = new List<string>(result.VirtualCurrency.Keys);
                List<int> vcListValues = new List<int>(result.VirtualCurrency.Values);
                List<string> recharges = new List<string>(result.VirtualCurrencyRechargeTimes.Keys);
                // The PlayFab type is spelled out in full because the short name
                // VirtualCurrencyRechargeTime is aliased to the WeltaLin wrapper.
                List<PlayFab.ServerModels.VirtualCurrencyRechargeTime> rechargesList = new List<PlayFab.ServerModels.VirtualCurrencyRechargeTime>(result.VirtualCurrencyRechargeTimes.Values);

                // Transfer keys
                VirtualCurrency_Keys.Values = vcListKeys.ToArray();

                // Transfer values
                VirtualCurrency_Values.Values = new object[vcListValues.Count];
                // Each balance is stored as a boxed int in an object array.
                for (int i = 0; i < vcListValues.Count; i++)
                {
                    VirtualCurrency_Values.Values[i] = System.Convert.ToInt32(vcListValues[i]);
                }

                // Transfer Charge Keys
                VirtualCurrencyRecharge_Keys.Values = recharges.ToArray();

                // Transfer Charge values
                VirtualCurrencyRecharge_Values.Values = new object[rechargesList.Count];

                // VC Recharge Times --> WeltaLin.ServerModels.VirtualCurrencyRechargeTime
                VirtualCurrencyRechargeTime[] currencyRechargeTimes = new VirtualCurrencyRechargeTime[result.VirtualCurrencyRechargeTimes.Count];
                // The loop uses the same index into rechargesList, so wrapper i lines up with key
                // i in VirtualCurrencyRecharge_Keys; the bound is the dictionary count, which
                // equals the list's length.
                for (int i = 0; i < result.VirtualCurrencyRechargeTimes.Count; i++)
                {
                    currencyRechargeTimes[i] = ScriptableObject.CreateInstance<VirtualCurrencyRechargeTime>();
                    currencyRechargeTimes[i].virtualCurrencyRechargeTime = rechargesList[i];
                }

                VirtualCurrencyRecharge_Values.Values = currencyRechargeTimes;

                if (log)
                    Debug.Log("PVUELog - Getting Character Inventory was successful (Server)!");

                // Called only after every output array is filled, so states reached by FINISHED
                // see a consistent set.
                Finish();
            }, errorCall => {

                Debug.Log("PVUELog - There was an error getting the Character's Inventory (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
