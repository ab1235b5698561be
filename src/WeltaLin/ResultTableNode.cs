/*
 * Wraps one PlayFab result-table node in a ScriptableObject for PlayMaker object and array
 * variables.
 */
namespace WeltaLin
{
    namespace AdminModels
    {
        using UnityEngine;
        using System;
        using PlayFab.AdminModels;

        [Serializable]
        public class ResultTableNode : ScriptableObject
        {
            public PlayFab.AdminModels.ResultTableNode resultTableNode;
        }
    }
}
