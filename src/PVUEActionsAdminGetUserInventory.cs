/*
 * Fetches one player's inventory and currency balances through the PlayFab admin API and unpacks
 * the response into PlayMaker arrays. Each inventory item and each recharge entry is wrapped in a
 * newly created ScriptableObject so it can be stored in an object-typed FSM array. Each currency
 * dictionary is split into a keys array and a values array whose indexes line up. All outputs are
 * filled inside the success callback before Finish. On failure none of them change, the error
 * code's name goes to error and errorEvent fires.
 */
namespace HutongGames.PlayMaker.Actions
{
    using WeltaLin.AdminModels;
    using PlayFab;
    using System.Collections.Generic;
    using Debug = UnityEngine.Debug;
    using ScriptableObject = UnityEngine.ScriptableObject;

    /// <creationDate>
    /// 13/01/2019
    /// </creationDate>
    /// <summary>
    /// Retrieves the specified user's current inventory of virtual goods.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Retrieves the specified user's current inventory of virtual goods.")]
    public class PVUEActionsAdminGetUserInventory : FsmStateAction
    {
        #region Variables
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;

        [ActionSection("Response Properties")]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed. (Read Only)")]
        public FsmString thePlayfabID;

        /// <summary>
        /// Holds one wrapper per inventory item, in the order the response lists them.
        /// </summary>
        [Tooltip("Array of inventory items belonging to the user. (Read Only)")]
        [ArrayEditor(typeof(ItemInstance), "")]
        [UIHint(UIHint.Variable)]
        public FsmArray inventory;

        /// <summary>
        /// Paired by index with VirtualCurrency_Values: entry i of each array describes the same
        /// currency.
        /// </summary>
        [Tooltip("Array of virtual currency balance(s) belonging to the user. Key of Key-Value Pair. (Read Only)")]
        [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
        public FsmArray VirtualCurrency_Keys;
        [Tooltip("Array of virtual currency balance(s) belonging to the user. Value of Key-Value Pair. (Read Only)")]
        [ArrayEditor(VariableType.Int, "", 0, 0, 65536)]
        public FsmArray VirtualCurrency_Values;

        /// <summary>
        /// Paired by index with VirtualCurrencyRecharge_Values in the same way.
        /// </summary>
        [Tooltip("Array of remaining times and timestamps for virtual currencies. Key of Key-Value Pair. (Read Only)")]
        [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
        public FsmArray VirtualCurrencyRecharge_Keys;
        [Tooltip("Array of remaining times and timestamps for virtual currencies. Value of Key-Value Pair. (Read Only)")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(VirtualCurrencyRechargeTime), "")]
        public FsmArray VirtualCurrencyRecharge_Values;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        #endregion

        #region Overrides
        public override void OnEnter()
        {
            PlayFab.AdminModels.GetUserInventoryRequest request = new PlayFab.AdminModels.GetUserInventoryRequest
            {
                PlayFabId = playfabID.Value
            };

            PlayFabAdminAPI.GetUserInventory(request, (result) =>
            {
                // Taken from the response, not from the playfabID input.
                thePlayfabID.Value = result.PlayFabId;

                // CreateInstance is needed because the wrapper is a ScriptableObject; each call
                // makes a new Unity object, so every entry into this state creates a fresh set.
                ItemInstance[] tempInventory = new ItemInstance[result.Inventory.Count];
                for (int i = 0; i < result.Inventory.Count; i++)
                {
                    tempInventory[i] = ScriptableObject.CreateInstance<ItemInstance>();
                    tempInventory[i].itemInstance = result.Inventory[i];
                }
                // Array covariance lets the wrapper array be assigned as object[] without copying
                // its elements.
                inventory.Values = tempInventory as object[];

                // Keys and Values of one dictionary enumerate in matching order, which keeps index
                // i of the keys array paired with index i of the values array; an empty dictionary
                // yields two empty arrays.
                List<string> tempVirtualCurrency_Keys = new List<string>(result.VirtualCurrency.Keys);
                List<int> tempVirtualCurrency_Values = new List<int>(result.VirtualCurrency.Values);
                List<string> tempVirtualCurrencyRecharge_Keys = new List<string>(result.VirtualCurrencyRechargeTimes.Keys);

                List<PlayFab.AdminModels.VirtualCurrencyRechargeTime> tempVirtualCurrencyRecharge_Values = new List<PlayFab.AdminModels.VirtualCurrencyRechargeTime>(result.VirtualCurrencyRechargeTimes.Values);
                VirtualCurrency_Keys.Values = tempVirtualCurrency_Keys.ToArray();
                // Each balance is boxed into a new object array, the element form the FsmArray's
                // Values holds.
                VirtualCurrency_Values.Values = new object[tempVirtualCurrency_Values.Count];
                for (int i = 0; i < tempVirtualCurrency_Values.Count; i++)
                {
                    VirtualCurrency_Values.Values[i] = System.Convert.ToInt32(tempVirtualCurrency_Values[i]);
                }
                VirtualCurrencyRecharge_Keys.Values = tempVirtualCurrencyRecharge_Keys.ToArray();

                // Wrapped the same way as inventory items, using the list copied above so its
                // order matches the recharge keys array.
                VirtualCurrencyRechargeTime[] tempVirtualCurrencyRecharge_Values_ = new VirtualCurrencyRechargeTime[result.VirtualCurrencyRechargeTimes.Count];
                for (int i = 0; i < result.VirtualCurrencyRechargeTimes.Count; i++)
                {
                    tempVirtualCurrencyRecharge_Values_[i] = ScriptableObject.CreateInstance<VirtualCurrencyRechargeTime>();
                    tempVirtualCurrencyRecharge_Values_[i].virtualCurrencyRechargeTime = tempVirtualCurrencyRecharge_Values[i];
                }
                VirtualCurrencyRecharge_Values.Values = tempVirtualCurrencyRecharge_Values_ as object[];

                if (log)
                {
                    Debug.Log("PVUELog - Getting User Inventory was successful!");
                }

                Finish();
            }, (errorCall) =>
            {
                // Logged regardless of the log flag.
                Debug.Log("PVUELog - There was an error getting the User's Inventory! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
        #endregion
    }
}
