/*
 * Picks one CatalogItem wrapper from an array by index. When its inner item has container data, it
 * writes the container's key item id, the item and random-table id lists, and its virtual currency
 * contents split into parallel string-key and int-value arrays. Items without container data write
 * nothing and only log when log is on, so every output keeps its earlier value. The action
 * finishes on entry on every path.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Item Catalog Container properties using given index.")]
    public class PVUEActionsClientGetContainersFromCatalogItemsIndex : FsmStateAction
    {
        #region Editor Properties

        [ActionSection("Request Properties")]

        [ArrayEditor(typeof(WeltaLin.ClientModels.CatalogItem))]
        [UIHint(UIHint.Variable)]
        [Tooltip("Which catalog is being requested?")]
        public FsmArray catalog;
        /// <summary>
        /// Zero-based and must be below catalog.Length, otherwise the array read throws
        /// IndexOutOfRangeException.
        /// </summary>
        [Tooltip("The index of the item requested from the Catalog.")]
        public FsmInt index;

        [ActionSection("Response Properties")]

        [Tooltip("ItemId for the catalog item used to unlock the container, if any (if not specified, a call to UnlockContainerItem will open the container, adding the contents to the player inventory and currency balances). (Read Only)")]
        public FsmString keyItemId;
        [ArrayEditor(VariableType.String)]
        [Tooltip("Unique ItemId values for all items which will be added to the player inventory, once the container has been unlocked. (Read Only)")]
        public FsmArray itemContents;
        [ArrayEditor(VariableType.String)]
        [Tooltip("Unique TableId values for all RandomResultTable objects which are part of the container (once unlocked, random tables will be resolved and add the relevant items to the player inventory). (Read Only)")]
        public FsmArray resultTableContents;
        [ArrayEditor(VariableType.String)]
        [Tooltip("Virtual currency types and balances which will be added to the player inventory when the container is unlocked. Key of Key-Value Pair. (Read Only)")]
        public FsmArray VirtualCurrencyContents_Keys;
        [ArrayEditor(VariableType.Int)]
        [Tooltip("Virtual currency types and balances which will be added to the player inventory when the container is unlocked. Value of Key-Value Pair. (Read Only)")]
        public FsmArray VirtualCurrencyContents_Values;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        #endregion

        public override void OnEnter()
        {
            // A non-CatalogItem element casts to null, and reading catalogItem then throws
            // NullReferenceException.
            var value = catalog.Values[index.Value] as WeltaLin.ClientModels.CatalogItem;
            var req = value.catalogItem;

            if (req.Container != null)
            {
                // KeyItemId is copied as it is, null included.
                keyItemId.Value = req.Container.KeyItemId;
                // Both lists are kept in locals and turned into arrays only after the currency
                // block.
                List<string> itemContentsTable = req.Container.ItemContents;
                List<string> resultTableContentsTable = req.Container.ResultTableContents;

                // Virtual currency contents are optional; when absent, the two currency arrays
                // are emptied while the other outputs are still updated.
                if (req.Container.VirtualCurrencyContents != null)
                {
                    // Keys and values come from the same collection and give two equal-length
                    // arrays read side by side. For example, one currency with balance 100 gives
                    // one key and the values array [100].
                    List<string> collectionKeys = new List<string>(req.Container.VirtualCurrencyContents.Keys);
                    List<uint> collectionValues = new List<uint>(req.Container.VirtualCurrencyContents.Values);

                    VirtualCurrencyContents_Keys.Values = collectionKeys.ToArray();
                    VirtualCurrencyContents_Values.Values = new System.Object[collectionValues.Count];
                    for (int i = 0; i < collectionValues.Count; i++)
                    {
                        // A balance above 2147483647 makes Convert.ToInt32 throw
                        // OverflowException, and the action then stops before the id arrays are
                        // written.
                        VirtualCurrencyContents_Values.Values[i] = System.Convert.ToInt32(collectionValues[i]);
                    }
                }
                else
                {
                    VirtualCurrencyContents_Keys.Values = new object[0];
                    VirtualCurrencyContents_Values.Values = new object[0];
                    // The message includes the index, so the log line names the catalog entry that
                    // lacked currency contents. Nothing is logged when log is false.
                    if (log) Debug.Log("PVUEError - The Item index " + index.Value + " in the Catalog's Container does not have Virtual Currency Contents (Client)!");
                }

                // ItemContents and ResultTableContents are written as empty arrays when absent.
                itemContents.Values = itemContentsTable != null ? itemContentsTable.ToArray() : new string[0];
                resultTableContents.Values = resultTableContentsTable != null ? resultTableContentsTable.ToArray() : new string[0];
            }
            else if (log) Debug.Log("PVUEError - The Item index " + index.Value + " in the Catalog is not a container (Client)!");

            // Finish runs whether or not the item is a container, so the state never waits on this
            // action.
            Finish();
        }
    }
}
