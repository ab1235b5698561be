/*
 * Reads one wrapped shared secret out of an FSM array by its position and copies its fields into
 * separate FSM variables. OnEnter picks the element at index and unwraps the PlayFab SharedSecret
 * it holds. It then writes the disabled flag, friendly name and secret key, stores the picked
 * wrapper in storeSharedSecret and finishes in the same frame.
 */
using System;
using UnityEngine;
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;
using PlayFab;
using PlayFab.AdminModels;


namespace HutongGames.PlayMaker.Actions {
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Shared Secret properties using the given index.")]
	public class PVUEActionsAdminGetSharedSecretPropertiesFromIndex : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[UIHint(UIHint.Variable)]
		[Tooltip("Array of Shared Secrets currently available.")]
		[ArrayEditor(typeof(WeltaLin.AdminModels.SharedSecret),"", 0, 0, 65536)]
		public FsmArray sharedSecrets;
		
		[Tooltip("The index of the value in the array.")]
		public FsmInt index;


		[ActionSection("Response Properties")]
		[Tooltip("Flag to indicate if this key is disabled. (Read Only)")]
		public FsmBool disabled;
		
		[Tooltip("Friendly name for this key. (Read Only)")]
		public FsmString friendlyName;

		[Tooltip("The player shared secret to use when calling Client/GetTitlePublicKey. (Read Only)")]
		public FsmString secretKey;

		[UIHint(UIHint.Variable)]
		[Tooltip("Store the current Shared Secret Info. (Read Only)")]
		[ObjectType(typeof(WeltaLin.AdminModels.SharedSecret))]
		public FsmObject storeSharedSecret;


		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			// index is zero-based and is not range-checked: with three secrets, index 2 picks the
			// last one and index 3 throws. An element that is null or is not a WeltaLin
			// SharedSecret becomes null through as, and the next line then throws.
			WeltaLin.AdminModels.SharedSecret tmp_SharedSecretClass = sharedSecrets.Values [index.Value] as WeltaLin.AdminModels.SharedSecret;
			PlayFab.AdminModels.SharedSecret tmp_SharedSecretClassInfo = tmp_SharedSecretClass.sharedSecret;
			// The disabled flag is an FsmBool, so it is written to the FSM variable bound to it.
			disabled.Value = tmp_SharedSecretClassInfo.Disabled;
			friendlyName.Value = tmp_SharedSecretClassInfo.FriendlyName;
			secretKey.Value = tmp_SharedSecretClassInfo.SecretKey;
			// The wrapper object itself is assigned, not a copy, so storeSharedSecret refers to
			// the same object as the array element.
			storeSharedSecret.Value = tmp_SharedSecretClass;
			Finish();
		}
	}
}
