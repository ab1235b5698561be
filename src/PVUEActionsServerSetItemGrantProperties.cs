/*
 * Builds an array of PlayFab item grant models from inspector entries, each wrapped in a
 * ScriptableObject, and stores them in an FSM array. For each entry, OnEnter first builds a
 * custom-data dictionary from two parallel key and value arrays and a list of keys to remove. It
 * then fills a new model with the entry's IDs and annotation and attaches both collections. Output
 * position i always matches input entry i.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using System;
using System.Collections.Generic;
using WeltaLin.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Sets the Item Consumable Info properties and stores it.")]
    public class PVUEActionsServerSetItemGrantProperties : FsmStateAction
    {
        //Request Properties
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Array of items granted to users.")]
        public ItemGrants[] itemGrants;


        //Response Properties
        [ActionSection("Response Properties")]
        [Tooltip("Result of items granted to users.")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(ItemGrant), "", 0, 0, 65536)]
        public FsmArray itemGrantResults;

        // Misc Properties
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // One output wrapper per grant entry; an empty itemGrants array gives an empty result.
            ItemGrant[] itemGrantRequest = new ItemGrant[itemGrants.Length];

            for (int i = 0; i < itemGrants.Length; i++)
            {
                // A fresh dictionary and list are made for each grant, so grants never share
                // collections.
                Dictionary<string, string> Data = new Dictionary<string, string>();
                List<string> KeysToRemove = new List<string>();

                // Keys and values are paired by position, so Data_Values needs at least as many
                // entries as Data_Keys. For example, keys ["a","b"] with values ["1","2"] give
                // {a:"1", b:"2"}.
                for (int j = 0; j < itemGrants[i].Data_Keys.Length; j++)
                {
                    // Dictionary.Add throws ArgumentException on a repeated key and
                    // ArgumentNullException on a null key, which stops the whole action.
                    Data.Add(itemGrants[i].Data_Keys[j].Value, itemGrants[i].Data_Values[j].Value);
                }

                // The keys are copied in order; repeated keys are kept as they are, because this
                // is a List.
                for (int j = 0; j < itemGrants[i].KeysToRemove.Length; j++)
                {
                    KeysToRemove.Add(itemGrants[i].KeysToRemove[j].Value);
                }

                itemGrantRequest[i] = ScriptableObject.CreateInstance<ItemGrant>();
                itemGrantRequest[i].itemGrant = new global::PlayFab.ServerModels.ItemGrant();
                itemGrantRequest[i].itemGrant.PlayFabId = itemGrants[i].playfabID.Value;
                itemGrantRequest[i].itemGrant.ItemId = itemGrants[i].itemID.Value;
                itemGrantRequest[i].itemGrant.Annotation = itemGrants[i].annotation.Value;
                itemGrantRequest[i].itemGrant.CharacterId = itemGrants[i].characterID.Value;
                // Both collections are attached even when they are empty, so Data and KeysToRemove
                // are never null on the built model.
                itemGrantRequest[i].itemGrant.Data = Data;
                itemGrantRequest[i].itemGrant.KeysToRemove = KeysToRemove;
            }

            itemGrantResults.Values = itemGrantRequest;
            Finish();
        }

        /// <summary>
        /// Serializable so the inspector can edit an itemGrants array made of these entries.
        /// </summary>
        [System.Serializable]
        public class ItemGrants
        {
            [RequiredField]
            [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
            public FsmString playfabID;
            [RequiredField]
            [Tooltip("Unique identifier of the catalog item to be granted to the user.")]
            public FsmString itemID;
            [Tooltip("String detailing any additional information concerning this operation.")]
            public FsmString annotation;
            [Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
            public FsmString characterID;
            [Tooltip("Array of itemIds to grant to the user. Key of Key-Value pair. (String)")]
            public FsmString[] Data_Keys;
            [Tooltip("Key-value pairs to be written to the custom data. Value of Key-Value pair. (String)")]
            public FsmString[] Data_Values;
            [Tooltip("Array of itemIds to grant to the user.")]
            public FsmString[] KeysToRemove;
        }
    }
}
