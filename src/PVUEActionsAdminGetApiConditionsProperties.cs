/*
 * Unwraps an ApiCondition wrapper held in an FSM object variable and exposes its
 * signature-or-encryption setting as an FsmEnum, without any network call. The action finishes in
 * the frame it is entered.
 */
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;
using PlayFab.AdminModels;
using System;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Api Conditions properties.")]
    public class PVUEActionsAdminGetApiConditionsProperties : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [UIHint(UIHint.Variable)]
        [Tooltip("The Api Conditions.")]
        [ObjectType(typeof(WeltaLin.AdminModels.ApiCondition))]
        public FsmObject apiCondition;

        [ActionSection("Response Properties")]
        [Tooltip("Require that API calls contain an RSA encrypted payload or signed headers. (Read Only)")]
        [ObjectType(typeof(Conditionals))]
        public FsmEnum hasSignatureOrEncryption;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        public override void OnEnter()
        {
            WeltaLin.AdminModels.ApiCondition apiConditionsResult = apiCondition.Value as WeltaLin.AdminModels.ApiCondition;

            // The wrapper's apiCondition field carries the PlayFab model whose setting is read
            // below.
            PlayFab.AdminModels.ApiCondition result = apiConditionsResult.apiCondition;

            // The value is converted by name: its ToString text is parsed back into the property's
            // own enum type, then cast to Conditionals, the type the FsmEnum field is declared
            // with.
            Conditionals conditionals = (Conditionals)System.Enum.Parse(result.HasSignatureOrEncryption.GetType(), result.HasSignatureOrEncryption.ToString());

            hasSignatureOrEncryption.Value = conditionals;

            if (log) Debug.Log("PVUELog - Getting Api Condition Properties was successful! (Admin)");
            Finish();
        }
    }
}
