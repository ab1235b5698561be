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
    [Tooltip("Retuns the list of all defined virtual currencies for the title.")]

    public class PVUEActionsAdminListVirtualCurrencyTypes : FsmStateAction
	{
        // Response Properties
        [ActionSection("Response Properties")]


        [RequiredField]
        [Tooltip("List of virtual currencies and their initial deposits (the amount a user is granted when signing in for the first time) to the title.")]
        [ArrayEditor(typeof(WeltaLin.AdminModels.VirtualCurrencyData))]
        public FsmArray virtualCurrencyDatas;


        // Miscellaneous Properties
        [ActionSection("Miscellaneous Properties")]


        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        /// <summary>
        /// Gates only the success log.
        /// </summary>
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        /// <summary>
        /// Fired only on failure.
        /// </summary>
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        /// <summary>
        /// Sends a request that takes no parameters and stores each backend VirtualCurrencyData
        /// in a wrapper.
        /// </summary>
        public override void OnEnter()
        {
            // Creating Request
            ListVirtualCurrencyTypesRequest request = new ListVirtualCurrencyTypesRequest();

            // Creating Code for Listing Virtual Currency Types
            PlayFabAdminAPI.ListVirtualCurrencyTypes(request,
            result =>
            {   
                // Replaces the whole array; elements are the wrapper type, matching the
                // ArrayEditor type.
                virtualCurrencyDatas.Values = result.VirtualCurrencies.ConvertAll(data =>
                {
                    var wrapper = ScriptableObject.CreateInstance<WeltaLin.AdminModels.VirtualCurrencyData>();
                    wrapper.virtualCurrencyData = data;
                    return wrapper;
                }).ToArray();

                // Debug
                if (log == true)
                {
                    // Reached only in the success callback.
                    Debug.Log("PVUELog - Listing Virtual Currency Types was successful!");
                }

                // Finish Action
                Finish();
            },
            errorCall =>
            {
                // Debug
                Debug.Log("PVUELog - There was an error Listing Virtual Currency Types! The error is: '" + errorCall.Error + "'!");

                // Fill the error FsmString
                error.Value = errorCall.Error.ToString();

                // Send Event
                Fsm.Event(errorEvent);
            });
        }
    }
}
