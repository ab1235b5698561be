/*
 * Reads the recharge state of one regenerating virtual currency, chosen by index, from an array of
 * stored wrappers. OnEnter looks up the element and copies the seconds to the next increment, the
 * next increment time as text, and the regeneration cap. It then hands the chosen wrapper back
 * through storeVirtualCurrentTime and finishes.
 */
using System;

using UnityEngine;

using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Ecosystem.Utils;

using PlayFab;

using WeltaLin.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Virtual Current Recharge Time properties using given index.")]
	public class PVUEActionsClientGetVirtualCurrencyRechargeTimePropertiesFromIndex : FsmStateAction
	{
		[ActionSection ("Request Properties")]

		[Tooltip("Array of Recharge Time values for virtual currencies.")][UIHint(UIHint.Variable)][ArrayEditor(typeof(WeltaLin.ClientModels.VirtualCurrencyRechargeTime),"",0,0,65536)]
		public FsmArray VirtualCurrencyRechargeTime;

		[Tooltip("The index of the value in the array.")]
		public FsmInt index;

		[ActionSection ("Response Properties")]


		[Tooltip("Time remaining (in seconds) before the next recharge increment of the virtual currency. (Read Only)")]
		public FsmInt secondsToReCharge;
		[Tooltip("Server timestamp in UTC indicating the next time the virtual currency will be incremented. (Read Only)")]
		public FsmString rechargeTime;
		[Tooltip("Maximum value to which the regenerating currency will automatically increment. Note that it can exceed this value through use of the AddUserVirtualCurrency API call. However, it will not regenerate automatically until it has fallen below this value. (Read Only)")]
		public FsmInt rechargeMax;

		[UIHint(UIHint.Variable)][Tooltip("Store the current Virtual Currency Recharge Time Info.")][ObjectType(typeof(WeltaLin.ClientModels.VirtualCurrencyRechargeTime))]
		public FsmObject storeVirtualCurrentTime;

		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			object[] miscObj = VirtualCurrencyRechargeTime.Values;
			// Each element must be a recharge-time wrapper, because the as cast gives null for
			// anything else.
			WeltaLin.ClientModels.VirtualCurrencyRechargeTime info = miscObj[index.Value] as WeltaLin.ClientModels.VirtualCurrencyRechargeTime;
			PlayFab.ClientModels.VirtualCurrencyRechargeTime ccVirtualCurr = info.virtualCurrencyRechargeTime;

			// The seconds and the cap are plain ints, and the time becomes text in the current
			// culture's date format.
			secondsToReCharge.Value = ccVirtualCurr.SecondsToRecharge;
			rechargeTime.Value = ccVirtualCurr.RechargeTime.ToString ();
			rechargeMax.Value = ccVirtualCurr.RechargeMax;

			// This is stored last, after every field is copied, so it changes only when the read
			// reached this point.
			storeVirtualCurrentTime.Value = info;

			Finish ();
		}
	}
}
