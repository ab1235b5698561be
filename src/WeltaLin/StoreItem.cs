/*
 * Wraps a PlayFab store item in a ScriptableObject so a PlayMaker object variable can store it.
 */
namespace WeltaLin
{
    namespace AdminModels
    {
        using UnityEngine;
        using System;
        using PlayFab.AdminModels;

        [Serializable]
        public class StoreItem : ScriptableObject
        {
            public PlayFab.AdminModels.StoreItem storeItem;
        }
    }
}
