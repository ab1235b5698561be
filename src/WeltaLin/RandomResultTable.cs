/*
 * Wraps a PlayFab random result table in a ScriptableObject so a PlayMaker object variable can
 * store it.
 */
namespace WeltaLin
{
    namespace AdminModels
    {
        using UnityEngine;
        using System;
        using PlayFab.AdminModels;

        [Serializable]
        public class RandomResultTable : ScriptableObject
        {
            public PlayFab.AdminModels.RandomResultTable randomResultTable;
        }
    }
}
