/*
 * Converts an inspector-edited array of virtual currency definitions into PlayFab virtual currency
 * data objects, each wrapped in a holder, and stores them in an FsmArray in the same order. Each
 * field is copied one-to-one from the entry's PlayMaker variables. Nothing is sent to the service,
 * and the action finishes as soon as the state is entered.
 */
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Virtual Currency Data properties using the given index.")]
    public class PVUEActionsAdminSetVirtualCurrencyDataProperties : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [Tooltip("List of virtual currency datas.")]
        public VirtualCurrencyDatas[] virtualCurrencies;

        [ActionSection("Response Properties")]
        [UIHint(UIHint.Variable)]
        [Tooltip("List of virtual currency names defined for this title.")]
        [ArrayEditor(typeof(WeltaLin.AdminModels.VirtualCurrencyData))]
        public FsmArray virtualCurrencyDatas;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // A zero-length virtualCurrencies array yields an empty output array, which replaces
            // any earlier contents of virtualCurrencyDatas.
            var currencies = new WeltaLin.AdminModels.VirtualCurrencyData[virtualCurrencies.Length];
            for (int i = 0; i < virtualCurrencies.Length; i++)
            {
                var source = virtualCurrencies[i];
                currencies[i] = new WeltaLin.AdminModels.VirtualCurrencyData { virtualCurrencyData = new PlayFab.AdminModels.VirtualCurrencyData() };
                currencies[i].virtualCurrencyData.CurrencyCode = source.currencyCode.Value;
                currencies[i].virtualCurrencyData.DisplayName = source.displayName.Value;
                // The integer values are assigned as they stand, with no range checks, so zero and
                // negative numbers pass through unchanged.
                currencies[i].virtualCurrencyData.InitialDeposit = source.initialDeposit.Value;
                currencies[i].virtualCurrencyData.RechargeRate = source.rechargeRate.Value;
                currencies[i].virtualCurrencyData.RechargeMax = source.rechargeMax.Value;
            }
            virtualCurrencyDatas.Values = currencies;
            Finish();
        }

        [System.Serializable]
        public class VirtualCurrencyDatas
        {
            [Tooltip("Unique two-character identifier for this currency type (e.g.: 'CC', 'GC').")]
            public FsmString currencyCode;

            [Tooltip("Friendly name to show in the developer portal, reports, etc.")]
            public FsmString displayName;

            [Tooltip("Amount to automatically grant users upon first login to the title. (Read Only)")]
            public FsmInt initialDeposit;

            [Tooltip("Rate at which the currency automatically be added to over time, in units per day (24 hours).")]
            public FsmInt rechargeRate;

            [Tooltip("Maximum amount to which the currency will recharge (cannot exceed MaxAmount, but can be less).")]
            public FsmInt rechargeMax;
        }
    }
}
