/*
 * Picks one CatalogItem wrapper from an array by index and reports whether its inner catalog item
 * is consumable or durable. For consumables it also fills the usage count, usage period and period
 * group. Outputs whose source value is absent are not written and keep what they held before.
 */
using System;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the properties from the Item Catalog.")]
    public class PVUEActionsClientGetConsumableFromCatalogItemsIndex : FsmStateAction
    {
        #region Editor Properties

        [ActionSection("Request Properties")]

        [ArrayEditor(typeof(WeltaLin.ClientModels.CatalogItem))]
        [UIHint(UIHint.Variable)]
        [Tooltip("Which catalog is being requested?")]
        public FsmArray catalog;
        [Tooltip("The index of the value in the array.")]
        public FsmInt index;

        [ActionSection("Response Properties")]

        [Tooltip("Unique identifier for this item. (Read Only)")]
        public FsmString isConsumableOrDurable;
        [Tooltip("Class to which the item belongs. (Read Only)")]
        public FsmInt usageCount;
        [Tooltip("Catalog version for this item. (Read Only)")]
        public FsmFloat usagePeriod;
        [Tooltip("Catalog version for this item. (Read Only)")]
        public FsmString usagePeriodGroup;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        #endregion

        public override void OnEnter()
        {
            var value = catalog.Values[index.Value] as WeltaLin.ClientModels.CatalogItem;
            var req = value.catalogItem;

            // An item with no Consumable data is reported as Durable, and the three usage outputs
            // are left untouched.
            if (req.Consumable != null)
            {
                isConsumableOrDurable.Value = "Consumable";

                // UsageCount is optional. A count of 5 gives usageCount 5, and a value above
                // 2147483647 makes Convert.ToInt32 throw.
                if (req.Consumable.UsageCount != null)
                {
                    usageCount.Value = System.Convert.ToInt32(req.Consumable.UsageCount.Value);
                }

                if (req.Consumable.UsagePeriod != null)
                {
                    // The period is widened to double and then narrowed to float for the FsmFloat
                    // output, so 3600 becomes 3600f.
                    usagePeriod.Value = (float)System.Convert.ToDouble(req.Consumable.UsagePeriod.Value);
                }

                // Assigned even when null, unlike the two numeric fields above.
                usagePeriodGroup.Value = (req.Consumable.UsagePeriodGroup);
            }
            else
            {
                isConsumableOrDurable.Value = "Durable";
            }

            Finish();
        }
    }
}
