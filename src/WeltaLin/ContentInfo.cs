/*
 * Wraps one PlayFab content-list entry in a ScriptableObject so it can be an element of a
 * PlayMaker FsmArray.
 */
namespace WeltaLin
{
    namespace AdminModels
    {
        using UnityEngine;
        using System;
        using PlayFab.AdminModels;

        [Serializable]
        public class ContentInfo : ScriptableObject
        {
            public PlayFab.AdminModels.ContentInfo contentInfo;
        }
    }
}
