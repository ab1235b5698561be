/*
 * Builds a PlayFab catalog container-info object from PlayMaker variables and stores it in an
 * object variable through a ScriptableObject holder, without any network call. The key item id is
 * always copied. The item id list, table id list and currency dictionary are set only when their
 * input arrays are non-empty, so empty inputs leave those properties at their defaults. Virtual
 * currency contents come from two parallel arrays, one of codes and one of amounts, paired by
 * index.
 */
using System;
using System.Collections.Generic;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Sets the Item Container Info properties and stores it.")]
    public class PVUEActionsAdminSetItemContainerInfoProperties : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [Tooltip("ItemId for the catalog item used to unlock the container, if any (if not specified, a call to UnlockContainerItem will open the container, adding the contents to the player inventory and currency balances).")]
        public FsmString keyItemId;

        [Tooltip("Unique ItemId values for all items which will be added to the player inventory, once the container has been unlocked.")]
        [ArrayEditor(VariableType.String)]
        public FsmArray itemContents;

        [Tooltip("Unique TableId values for all RandomResultTable objects which are part of the container (once unlocked, random tables will be resolved and add the relevant items to the player inventory).")]
        [ArrayEditor(VariableType.String)]
        public FsmArray resultTableContents;

        [Tooltip("Virtual currency types and balances which will be added to the player inventory when the container is unlocked. Key of Key-Value Pair.")]
        [ArrayEditor(VariableType.String)]
        public FsmArray VirtualCurrencyContents_Keys;

        [Tooltip("Virtual currency types and balances which will be added to the player inventory when the container is unlocked. Value of Key-Value Pair.")]
        [ArrayEditor(VariableType.Int)]
        public FsmArray VirtualCurrencyContents_Values;

        [ActionSection("Response Properties")]
        [UIHint(UIHint.Variable)]
        [Tooltip("Stores the Item Container Info Values.")]
        [ObjectType(typeof(WeltaLin.AdminModels.CatalogItemContainerInfo))]
        public FsmObject container;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        public override void OnEnter()
        {
            var containerInfo = new PlayFab.AdminModels.CatalogItemContainerInfo();
            containerInfo.KeyItemId = keyItemId.Value;

            if (itemContents.Values.Length > 0)
            {
                var contentItemIds = new List<string>();
                for (int i = 0; i < itemContents.Values.Length; i++)
                {
                    // Elements are copied in order, and repeated ids are kept, since a list does
                    // not merge them.
                    contentItemIds.Add((string)itemContents.Values[i]);
                }
                containerInfo.ItemContents = contentItemIds;
            }

            if (resultTableContents.Values.Length > 0)
            {
                var tableIds = new List<string>();
                for (int i = 0; i < resultTableContents.Values.Length; i++)
                {
                    tableIds.Add((string)resultTableContents.Values[i]);
                }
                containerInfo.ResultTableContents = tableIds;
            }

            // The dictionary is built only when both arrays are non-empty; if either one is empty,
            // no currency contents are set.
            if (VirtualCurrencyContents_Keys.Values.Length > 0 && VirtualCurrencyContents_Values.Values.Length > 0)
            {
                var currencyKeys = new List<string>();
                var currencyAmounts = new List<int>();
                // The loop runs over the amounts array, so the keys array needs at least as many
                // entries. For example, 2 keys with 2 amounts pair key 0 with amount 0 and key 1
                // with amount 1. With 1 key and 2 amounts, IndexOutOfRangeException is thrown.
                // Keys beyond the number of amounts are ignored.
                for (int i = 0; i < VirtualCurrencyContents_Values.Values.Length; i++)
                {
                    currencyKeys.Add((string)VirtualCurrencyContents_Keys.Values[i]);
                    currencyAmounts.Add((int)VirtualCurrencyContents_Values.Values[i]);
                }

                var currencies = new Dictionary<string, uint>();
                for (int i = 0; i < currencyKeys.Count; i++)
                {
                    // Dictionary.Add throws ArgumentException on a repeated currency code, and
                    // Convert.ToUInt32 throws OverflowException on a negative amount.
                    currencies.Add(currencyKeys[i], Convert.ToUInt32(currencyAmounts[i]));
                }
                containerInfo.VirtualCurrencyContents = currencies;
            }

            // The holder is made with ScriptableObject.CreateInstance because its type derives
            // from ScriptableObject, which an FsmObject can hold.
            var holder = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.AdminModels.CatalogItemContainerInfo>();
            holder.catalogItemContainerInfo = containerInfo;
            container.Value = holder;
            Finish();
        }
    }
}
