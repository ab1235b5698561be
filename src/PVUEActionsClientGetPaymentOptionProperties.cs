/*
 * Unwraps a PaymentOption object held in an FSM variable and copies its currency, provider name,
 * price and store credit into separate FSM variables. OnEnter runs once and converts the two
 * amounts to int, because FsmInt holds only int. It then finishes on the same frame and sends no
 * event.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using WeltaLin.ClientModels;
using System;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves all the Response Properties from the provided Payment Options.")]
    public class PVUEActionsClientGetPaymentOptionProperties : FsmStateAction
    {
        //==================================================
        //Request Properties
        //==================================================
        [ActionSection("Request Properties")]
        [RequiredField()]
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(PaymentOption))]
        [Tooltip("Available methods by which the user can pay.")]
        public FsmObject paymentOption;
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
            // paymentOption must hold a PaymentOption. A null or differently typed value makes the
            // cast give null, and reading paymentOption on the next line then throws.
            PaymentOption storeOne = paymentOption.Value as PaymentOption;
            PlayFab.ClientModels.PaymentOption storedOne = storeOne.paymentOption;

            currency.Value = storedOne.Currency;
            providerName.Value = storedOne.ProviderName;
            // Convert.ToInt32 throws OverflowException for an amount outside the int range. Inside
            // that range the value passes through unchanged, so a price of 499 is stored as 499.
            // Store credit below takes the same path.
            price.Value = System.Convert.ToInt32(storedOne.Price);
            storeCredit.Value = System.Convert.ToInt32(storedOne.StoreCredit);
            Finish();
        }
    }
}
