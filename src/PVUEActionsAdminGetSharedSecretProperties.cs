/*
 * Exposes the disabled flag, friendly name and secret key of a shared secret held in an object
 * variable as separate state-machine variables. It then keeps the same wrapper in a second object
 * variable. The work is done in OnEnter, which ends with Finish.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Shared Secret properties.")]
	public class PVUEActionsAdminGetSharedSecretProperties : FsmStateAction
	{
        /// <summary>
        /// Expects an object variable holding a single SharedSecret wrapper, despite the array
        /// wording.
        /// </summary>
        [ActionSection("Request Properties")]
        [Tooltip("Array of Shared Secrets currently available.")]
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(WeltaLin.AdminModels.SharedSecret))]
        public FsmObject sharedSecrets;
        [Tooltip("The index of the value in the array.")]
        public FsmInt index;

        [ActionSection("Response Properties")]
        [Tooltip("Flag to indicate if this key is disabled. (Read Only)")]
        public FsmBool disabled;
        [Tooltip("Friendly name for this key. (Read Only)")]
        public FsmString friendlyName;
        [Tooltip("The player shared secret to use when calling Client/GetTitlePublicKey. (Read Only)")]
        public FsmString secretKey;
        [Tooltip("Store the current Shared Secret Info. (Read Only)")]
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(WeltaLin.AdminModels.SharedSecret))]
        public FsmObject storeSharedSecret;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        /// <summary>
        /// Unwraps one shared secret and stores its wrapper. The index field is never read.
        /// </summary>
        public override void OnEnter()
        {
            // The as cast gives null for an empty variable or another type, and the next line then
            // throws NullReferenceException.
            SharedSecret getSharedSecret = sharedSecrets.Value as SharedSecret;
            // The wrapper's sharedSecret field holds the admin model whose three properties are
            // copied below.
            PlayFab.AdminModels.SharedSecret sharedSecret = getSharedSecret.sharedSecret;
            // Disabled is an FsmBool, so the value reaches the state-machine variable bound to it.
            disabled.Value = sharedSecret.Disabled;
            friendlyName.Value = sharedSecret.FriendlyName;
            // The key is copied as a plain string into the variable, where other actions in the
            // state machine can read it.
            secretKey.Value = sharedSecret.SecretKey;
            // The wrapper is stored only after all three copies succeed, so a throw above leaves
            // the previous stored secret unchanged.
            storeSharedSecret.Value = getSharedSecret;
            Finish();
        }
	}
}
