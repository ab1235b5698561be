/*
 * Registers new virtual currency types with the title through the admin API when the state is
 * entered. OnEnter copies each inspector entry of virtualCurrencies, field by field, into a
 * backend VirtualCurrencyData, puts the copies in a list and sends them in one request. The result
 * comes back through callbacks. On success the action optionally logs and then finishes. On
 * failure it always logs, writes the error text to error and sends errorEvent without calling
 * Finish.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PlayFab;
using PlayFab.AdminModels;
using PlayFab.SharedModels;

// Main
namespace HutongGames.PlayMaker.Actions
{
    // Basic Actions
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Adds one or more virtual currencies to the set defined for the title. Virtual Currencies have a maximum value of 2,147,483,647 when granted to a player. Any value over that will be discarded.")]

    public class PVUEActionsAdminAddVirtualCurrencyTypes : FsmStateAction
	{
        // Request Properties
        [ActionSection("Request Properties")]


        [RequiredField]
        [Tooltip("List of virtual currencies and their initial deposits (the amount a user is granted when signing in for the first time) to the title.")]
        public VirtualCurrencyTypes[] virtualCurrencies;

        // Miscellaneous Properties
        [ActionSection("Miscellaneous Properties")]


        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        /// <summary>
        /// When true, only the success message is logged; the failure message is printed whatever
        /// this is set to.
        /// </summary>
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        /// <summary>
        /// Sent when the add request fails, after error has been filled, so a transition on it can
        /// read the message.
        /// </summary>
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        

        // Virtual Currency Datas (Class)
        public class VirtualCurrencyTypes : FsmStateAction

        {
            [RequiredField]
            [Tooltip("Unique two-character identifier for this currency type (e.g.: 'CC', 'GC').")]
            public FsmString currencyCode;

            [Tooltip("Friendly name to show in the developer portal, reports, etc.")]
            public FsmString displayName;

            [Tooltip("Amount to automatically grant users upon first login to the title.")]
            public FsmInt initialDeposit;

            [Tooltip("Rate at which the currency automatically be added to over time, in units per day (24 hours).")]
            public FsmInt rechargeRate;

            [Tooltip("Maximum amount to which the currency will recharge (cannot exceed MaxAmount, but can be less).")]
            public FsmInt rechargeMax;
        }

        /// <summary>
        /// Builds the request, sends it and returns; the action stays active until one of the
        /// callbacks runs. Example: two entries with codes "CC" and "GC" give a two-element array
        /// and list in the same order.
        /// </summary>
        public override void OnEnter()
        {
            // Creating Virtual Currency Types
            VirtualCurrencyData[] virtualCurrencyDatas = new VirtualCurrencyData[virtualCurrencies.Length];
            // The output length equals virtualCurrencies.Length, so index i of the request matches
            // entry i in the inspector; an empty array sends an empty list.
            for (int i = 0; i < virtualCurrencyDatas.Length; i++)
            {
                virtualCurrencyDatas[i] = new VirtualCurrencyData();
                virtualCurrencyDatas[i].CurrencyCode = virtualCurrencies[i].currencyCode.Value;
                virtualCurrencyDatas[i].DisplayName = virtualCurrencies[i].displayName.Value;
                // Each FsmInt's current value is read at entry, so changes to linked variables
                // after OnEnter don't reach a request already sent.
                virtualCurrencyDatas[i].InitialDeposit = virtualCurrencies[i].initialDeposit.Value;
                virtualCurrencyDatas[i].RechargeRate = virtualCurrencies[i].rechargeRate.Value;
                virtualCurrencyDatas[i].RechargeMax = virtualCurrencies[i].rechargeMax.Value;
                       
            }

            // Creating Request
            AddVirtualCurrencyTypesRequest request = new AddVirtualCurrencyTypesRequest  { VirtualCurrencies = new List<VirtualCurrencyData>(virtualCurrencyDatas) };

            // Creating Code for Adding Virtual Currency Types
            PlayFabAdminAPI.AddVirtualCurrencyTypes(request,
            result =>
            {
                // Debug
                if (log == true)
                {
                    // Logged only when log is set; Finish follows either way.
                    Debug.Log("PVUELog - Adding Virtual Currency Types was successful!");
                }

                // Finish Action
                Finish();
            },
            errorCall =>
            {
                // Debug
                Debug.Log("PVUELog - There was an error Adding Virtual Currency Types! The error is: '" + errorCall.Error + "'!");

                // Fill the error FsmString
                error.Value = errorCall.Error.ToString();

                // Send Event
                Fsm.Event(errorEvent);
            });
        }
    }
}
