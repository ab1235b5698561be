/*
 * Reads one wrapped VirtualCurrencyData out of an FSM array by its position and copies its fields
 * into separate FSM variables. OnEnter picks the element at index, unwraps the PlayFab model and
 * writes the code, the name and the three amounts. It then stores the picked wrapper in
 * storeVirtualCurrency and finishes in the same frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;
using PlayFab;
using PlayFab.AdminModels;


namespace HutongGames.PlayMaker.Actions {
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Virtual Currency Data properties using the given index.")]
	public class PVUEActionsAdminGetVirtualCurrencyDataPropertiesFromIndex : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[UIHint(UIHint.Variable)]
		[Tooltip("List of virtual currency names defined for this title.")]
		[ArrayEditor(typeof(WeltaLin.AdminModels.VirtualCurrencyData),"", 0, 0, 65536)]
		public FsmArray virtualCurrencyDatas;
		
		[Tooltip("The index of the value in the array.")]
		public FsmInt index;


		[ActionSection("Response Properties")]
		[Tooltip("Unique two-character identifier for this currency type (e.g.: 'CC', 'GC'). (Read Only)")]
		public FsmString currencyCode;

		[Tooltip("Friendly name to show in the developer portal, reports, etc. (Read Only)")]
		public FsmString displayName;
		
		[Tooltip("Amount to automatically grant users upon first login to the title. (Read Only)")]
		public FsmInt initialDeposit;
		
		[Tooltip("Rate at which the currency automatically be added to over time, in units per day (24 hours). (Read Only)")]
		public FsmInt rechargeRate;
		
		[Tooltip("Maximum amount to which the currency will recharge (cannot exceed MaxAmount, but can be less). (Read Only)")]
		public FsmInt rechargeMax;

		[UIHint(UIHint.Variable)]
		[Tooltip("Store the current Virtual Currency Data Info. (Read Only)")]
		[ObjectType(typeof(WeltaLin.AdminModels.VirtualCurrencyData))]
		public FsmObject storeVirtualCurrency;


		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public override void OnEnter()
		{
			// index is zero-based and is not range-checked: with two currencies, index 1 gives the
			// second and index 2 throws. A null element, or one that is not a VirtualCurrencyData,
			// becomes null through as, and the next line throws.
			WeltaLin.AdminModels.VirtualCurrencyData tmp_VirtualCurrencyDataClass = virtualCurrencyDatas.Values [index.Value] as WeltaLin.AdminModels.VirtualCurrencyData;
			// The wrapper's virtualCurrencyData field holds the PlayFab model that is read from
			// here on.
			PlayFab.AdminModels.VirtualCurrencyData tmp_VirtualCurrencyDataClassInfo = tmp_VirtualCurrencyDataClass.virtualCurrencyData;
			currencyCode.Value = tmp_VirtualCurrencyDataClassInfo.CurrencyCode;
			displayName.Value = tmp_VirtualCurrencyDataClassInfo.DisplayName;
			// The amounts are nullable; one that has no value reads as 0.
			initialDeposit.Value = tmp_VirtualCurrencyDataClassInfo.InitialDeposit.GetValueOrDefault();
			// Example: RechargeRate 5 with RechargeMax unset gives rechargeRate 5 and rechargeMax
			// 0.
			rechargeRate.Value = tmp_VirtualCurrencyDataClassInfo.RechargeRate.GetValueOrDefault();
			rechargeMax.Value = tmp_VirtualCurrencyDataClassInfo.RechargeMax.GetValueOrDefault();
			// The wrapper object itself is assigned, not a copy, so storeVirtualCurrency refers to
			// the same object as the array element.
			storeVirtualCurrency.Value = tmp_VirtualCurrencyDataClass;
			Finish();
		}
	}
}
