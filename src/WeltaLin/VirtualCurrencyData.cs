/*
 * Wraps one PlayFab virtual currency definition in a ScriptableObject type for use in PlayMaker
 * arrays.
 */
namespace WeltaLin
{
    namespace AdminModels
    {
        using UnityEngine;
        using System;

        [Serializable]
        public class VirtualCurrencyData : ScriptableObject
        {
            public PlayFab.AdminModels.VirtualCurrencyData virtualCurrencyData;
        }
    }
}
