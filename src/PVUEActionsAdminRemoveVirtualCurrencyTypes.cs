/*
 * Removes virtual currency types from the title through the admin API. OnEnter reads
 * virtualCurrencyDatas as an array of WeltaLin VirtualCurrencyData wrappers, the same type the
 * list action outputs. It copies each wrapper's inner backend data into a new backend
 * VirtualCurrencyData and sends them all in one request. On success the action optionally logs and
 * finishes. On failure it always logs, fills error and sends errorEvent without finishing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PlayFab;
using PlayFab.AdminModels;
using PlayFab.SharedModels;
using WeltaLin.AdminModels;

// Main
namespace HutongGames.PlayMaker.Actions
{
    // Basic Actions
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Removes one or more virtual currencies from the set defined for the title.")]

    public class PVUEActionsAdminRemoveVirtualCurrencyTypes : FsmStateAction
	{
        // Request Properties
        [ActionSection("Request Properties")]


        [UIHint(UIHint.Variable)]
        [Tooltip("List of virtual currency names defined for this title.")]
        [ArrayEditor(typeof(WeltaLin.AdminModels.VirtualCurrencyData))]
        public FsmArray virtualCurrencyDatas;


        // Miscellaneous Properties
        [ActionSection("Miscellaneous Properties")]


        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        /// <summary>
        /// Checked only by the success path.
        /// </summary>
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        /// <summary>
        /// Sent after error is set when removal fails.
        /// </summary>
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        /// <summary>
        /// Turns the WeltaLin wrappers back into backend VirtualCurrencyData objects for the
        /// request.
        /// </summary>
        public override void OnEnter()
        {
            // Requires the array to hold wrapper objects, such as the output of the list action;
            // the as operator gives null for any other array type.
            WeltaLin.AdminModels.VirtualCurrencyData[] virtualCurrencyDataArray = virtualCurrencyDatas.Values as WeltaLin.AdminModels.VirtualCurrencyData[];

            // One backend object is created per wrapper, in the same order; two wrappers for "CC"
            // and "GC" give a two-element request.
            PlayFab.AdminModels.VirtualCurrencyData[] virtualCurrencyDatas2 = new PlayFab.AdminModels.VirtualCurrencyData[virtualCurrencyDataArray.Length];

            // Converting Virtual Currency Data
            for (int i = 0; i < virtualCurrencyDataArray.Length; i++)
            {
                // The five fields are copied into a fresh object instead of reusing the wrapper's
                // inner object, so the request doesn't share an instance with the wrapper.
                virtualCurrencyDatas2[i] = new PlayFab.AdminModels.VirtualCurrencyData();
                virtualCurrencyDatas2[i].CurrencyCode = virtualCurrencyDataArray[i].virtualCurrencyData.CurrencyCode;
                virtualCurrencyDatas2[i].DisplayName = virtualCurrencyDataArray[i].virtualCurrencyData.DisplayName;
                virtualCurrencyDatas2[i].InitialDeposit = virtualCurrencyDataArray[i].virtualCurrencyData.InitialDeposit;
                virtualCurrencyDatas2[i].RechargeRate = virtualCurrencyDataArray[i].virtualCurrencyData.RechargeRate;
                virtualCurrencyDatas2[i].RechargeMax = virtualCurrencyDataArray[i].virtualCurrencyData.RechargeMax;
            }

            // Creating Request
            RemoveVirtualCurrencyTypesRequest request = new RemoveVirtualCurrencyTypesRequest { VirtualCurrencies = new List<PlayFab.AdminModels.VirtualCurrencyData>(virtualCurrencyDatas2) };

            // Sent asynchronously; the action stays active until one of the callbacks runs.
            PlayFabAdminAPI.RemoveVirtualCurrencyTypes(request,
            result =>
            {
                // Debug
                if (log == true)
                {
                    Debug.Log("PVUELog - Removing Virtual Currency Types was successful!");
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
