/*
 * Picks one PaymentOption wrapper out of an FsmArray by index and copies its currency, provider
 * name, price and store credit into FSM variables. It also keeps the picked wrapper in
 * storePaymentOption, so the choice can be handed on as a single object. OnEnter does all of this
 * in one pass and finishes on the same frame.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using WeltaLin.ClientModels;
using System;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Payment Option properties using given index.")]
    public class PVUEActionsClientGetPaymentOptionPropertiesFromIndex : FsmStateAction
    {
        //==================================================
        //Request Properties
        //==================================================
        [ActionSection("Request Properties")]
        [RequiredField()]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(PaymentOption))]
        [Tooltip("Available methods by which the user can pay.")]
        public FsmArray paymentOption;

        [Tooltip("The index of the item requested from the Payment Options.")]
        public FsmInt index;
        //==================================================
        //Response Properties
        //==================================================
        [ActionSection("Response Properties")]
        [Tooltip("Specific currency to use to fund the purchase.")]
        public FsmString currency;
        [Tooltip("Name of the purchase provider for this option.")]
        public FsmString providerName;
        [Tooltip("Amount of the specified currency needed for the purchase.")]
        public FsmInt price;
        [Tooltip("Amount of existing credit the user has with the provider.")]
        public FsmInt storeCredit;

        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(PaymentOption))]
        [Tooltip("Store the current Payment Option Info.")]
        public FsmObject storePaymentOption;
        //==================================================
        //Miscellaneous Properties
        //==================================================
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;


        public override void OnEnter()
        {
            // The index is zero-based. With three options, index 2 reads the last one and index 3
            // throws. An entry of another type makes the cast give null, so the next line throws
            // instead.
            PaymentOption storeOne = paymentOption.Values[index.Value] as PaymentOption;
            PlayFab.ClientModels.PaymentOption storedOne = storeOne.paymentOption;

            currency.Value = storedOne.Currency;
            providerName.Value = storedOne.ProviderName;
            // Both amounts go through Convert.ToInt32, because FsmInt holds only int. Values
            // outside the int range raise OverflowException here, before anything is stored in
            // storePaymentOption.
            price.Value = System.Convert.ToInt32(storedOne.Price);
            storeCredit.Value = System.Convert.ToInt32(storedOne.StoreCredit);

            // Writing the picked wrapper last means storePaymentOption is set only after every
            // field copy above has succeeded.
            storePaymentOption.Value = storeOne;
            Finish();
        }
    }
}
