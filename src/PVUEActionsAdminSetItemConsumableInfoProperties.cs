/*
 * Builds a PlayFab catalog consumable-info object from PlayMaker variables and stores it, wrapped
 * in a ScriptableObject holder, in an object variable for other actions to use. It makes no
 * network call and finishes as soon as the state is entered.
 */
using System;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Sets the Item Consumable Info properties and stores it.")]
    public class PVUEActionsAdminSetItemConsumableInfoProperties : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [Tooltip("Number of times this object can be used, after which it will be removed from the player inventory.")]
        public FsmInt usageCount;

        [Tooltip("Duration in seconds for how long the item will remain in the player inventory - once elapsed, the item will be removed.")]
        public FsmFloat usagePeriod;

        [Tooltip("All inventory item instances in the player inventory sharing a non-null UsagePeriodGroup have their UsagePeriod values added together, and share the result - when that period has elapsed, all the items in the group will be removed.")]
        public FsmString usagePeriodGroup;

        [ActionSection("Response Properties")]
        [UIHint(UIHint.Variable)]
        [Tooltip("Stores the Item Consumable Info Values.")]
        [ObjectType(typeof(WeltaLin.AdminModels.CatalogItemConsumableInfo))]
        public FsmObject consumable;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        public override void OnEnter()
        {
            var consumableInfo = new PlayFab.AdminModels.CatalogItemConsumableInfo();
            // Convert.ToUInt32 throws OverflowException for a negative usage count, so the value
            // must be zero or more.
            consumableInfo.UsageCount = Convert.ToUInt32(usageCount.Value);

            // A period of zero or less leaves UsagePeriod unset, and usagePeriodGroup is then
            // ignored as well, even if it is filled in.
            if (usagePeriod.Value > 0f)
            {
                // The float is rounded to the nearest whole second, with ties going to the even
                // number: 90.4 gives 90, 2.5 gives 2 and 3.5 gives 4.
                consumableInfo.UsagePeriod = Convert.ToUInt32(usagePeriod.Value);
                if (!string.IsNullOrEmpty(usagePeriodGroup.Value))
                {
                    consumableInfo.UsagePeriodGroup = usagePeriodGroup.Value;
                }
            }

            var holder = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.AdminModels.CatalogItemConsumableInfo>();
            holder.catalogItemConsumableInfo = consumableInfo;
            consumable.Value = holder;
            Finish();
        }
    }
}
