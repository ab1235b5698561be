/*
 * Reads the recharge state of one regenerating virtual currency from a stored wrapper into three
 * PlayMaker variables. These are the seconds until the next increment, the next increment time as
 * text, and the cap for automatic regeneration. OnEnter copies them in one pass and finishes.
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
	[Tooltip("Retrieves the Virtual Currency Time properties.")]
	public class PVUEActionsClientGetVirtualCurrencyRechargeTimeProperties : FsmStateAction
	{
		[ActionSection ("Request Properties")]

		[Tooltip("Array of Recharge Time values for virtual currencies.")][UIHint(UIHint.Variable)][ObjectType(typeof(WeltaLin.ClientModels.VirtualCurrencyRechargeTime))]
		public FsmObject VirtualCurrencyRechargeTime;

		[ActionSection ("Response Properties")]

		[Tooltip("Time remaining (in seconds) before the next recharge increment of the virtual currency. (Read Only)")]
		public FsmInt secondsToReCharge;
		[Tooltip("Server timestamp in UTC indicating the next time the virtual currency will be incremented. (Read Only)")]
		public FsmString rechargeTime;
		[Tooltip("Maximum value to which the regenerating currency will automatically increment. Note that it can exceed this value through use of the AddUserVirtualCurrency API call. However, it will not regenerate automatically until it has fallen below this value. (Read Only)")]
		public FsmInt rechargeMax;

		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			// The as cast requires the wrapper type, and other objects give null.
			WeltaLin.ClientModels.VirtualCurrencyRechargeTime info = VirtualCurrencyRechargeTime.Value as WeltaLin.ClientModels.VirtualCurrencyRechargeTime;
			PlayFab.ClientModels.VirtualCurrencyRechargeTime ccVirtualCurr = info.virtualCurrencyRechargeTime;

			// The seconds and the cap are copied straight into int variables without conversion.
			secondsToReCharge.Value = ccVirtualCurr.SecondsToRecharge;
			// The timestamp becomes text in the current culture's date format.
			rechargeTime.Value = ccVirtualCurr.RechargeTime.ToString ();
			rechargeMax.Value = ccVirtualCurr.RechargeMax;

			// Finish runs right after the three copies, so the action completes in the frame it is
			// entered.
			Finish ();
		}
	}
}
