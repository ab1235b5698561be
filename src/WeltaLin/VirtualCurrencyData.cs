namespace WeltaLin
{
    namespace AdminModels
    {
        using UnityEngine;
        using System;

        /// <summary>
        /// Plain serializable wrapper, created with new and stored as an FsmArray element.
        /// </summary>
        [Serializable]
        public class VirtualCurrencyData
        {
            public PlayFab.AdminModels.VirtualCurrencyData virtualCurrencyData;
        }
    }
}
