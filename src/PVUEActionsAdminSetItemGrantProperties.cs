/*
 * Turns an inspector-edited array of grant entries into PlayFab admin item-grant objects and
 * stores them, each in a plain serializable holder, in an FsmArray. Each entry's custom data comes
 * from parallel key and value arrays paired by index. Its keys-to-remove list is copied in order.
 * No request is sent, and the action finishes as soon as the state is entered.
 */
using System.Collections.Generic;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Sets the Item Consumable Info properties and stores it.")]
    public class PVUEActionsAdminSetItemGrantProperties : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        public ItemGrants[] itemGrants;

        [ActionSection("Response Properties")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.AdminModels.ItemGrant))]
        [Tooltip("Array of items granted to users.")]
        public FsmArray itemGrantResults;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // There is one holder per entry, in the same order, so index i of itemGrantResults
            // matches itemGrants[i]. An empty input yields an empty array.
            var grants = new WeltaLin.AdminModels.ItemGrant[itemGrants.Length];
            for (int i = 0; i < itemGrants.Length; i++)
            {
                var source = itemGrants[i];
                var data = new Dictionary<string, string>();
                var keysToRemove = new List<string>();

                // Pairing runs over Data_Keys, so Data_Values needs at least as many entries, and
                // a repeated key makes Dictionary.Add throw ArgumentException. For keys "a","b"
                // with values "1","2", the data becomes a→1 and b→2.
                for (int j = 0; j < source.Data_Keys.Length; j++)
                {
                    data.Add(source.Data_Keys[j].Value, source.Data_Values[j].Value);
                }
                for (int j = 0; j < source.KeysToRemove.Length; j++)
                {
                    keysToRemove.Add(source.KeysToRemove[j].Value);
                }

                // The holder is created with new because its type is a plain serializable class
                // rather than a ScriptableObject.
                grants[i] = new WeltaLin.AdminModels.ItemGrant { itemGrant = new PlayFab.AdminModels.ItemGrant() };
                grants[i].itemGrant.PlayFabId = source.playfabID.Value;
                grants[i].itemGrant.ItemId = source.itemID.Value;
                grants[i].itemGrant.Annotation = source.annotation.Value;
                grants[i].itemGrant.CharacterId = source.characterID.Value;
                grants[i].itemGrant.Data = data;
                grants[i].itemGrant.KeysToRemove = keysToRemove;
            }
            itemGrantResults.Values = grants;
            Finish();
        }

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
