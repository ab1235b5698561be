/*
 * Loads the items of one store through the PlayFab client API and stores each one as a StoreItem
 * wrapper in a PlayMaker array. OnEnter sends the store id and catalog version and returns at
 * once. The success callback builds the array and finishes the action. The failure callback
 * records the error text and fires errorEvent instead of finishing.
 */
#region â âFILES USED AND ADDITIONAL PROVIDED LIBRARIESâç
using UnityEngine;
using WeltaLin.ClientModels;
using PlayFab;
using PlayFab.ClientModels;
#endregion
namespace HutongGames.PlayMaker.Actions {
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Retrieves the specified version of the title's catalog of virtual goods, including all defined properties.")]
    #region â âPVUE CLASS DECLARATIONç
    public class PVUEActionsClientGetStoreItems : FsmStateAction {
        #region â âPVUE VARIABLE DECLARATIONç
        [ActionSection("Request Properties")]
        [RequiredField, Tooltip("Unqiue identifier for the store which is being requested.")]
        public FsmString storeID;
        [Tooltip("Catalog version to store items from. Use default catalog version if null.")]
        public FsmString catalogVersion;

        [ActionSection("Response Properties")]
        [Tooltip("Array of items which can be purchased from this store. (Read Only)"), UIHint(UIHint.Variable), ArrayEditor(typeof(WeltaLin.ClientModels.StoreItem))]
        public FsmArray store;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        #endregion
        #region â âPVUE ON ENTER FUNCTIONç
        public override void OnEnter() {
            PlayFab.ClientModels.GetStoreItemsRequest request = new PlayFab.ClientModels.GetStoreItemsRequest {
                StoreId = storeID.Value,
                CatalogVersion = catalogVersion.Value,
            };

            PlayFabClientAPI.GetStoreItems(request, result => {
                // The wrapper array is sized from result.Store.Count, so an empty store produces
                // an empty array that replaces any earlier contents of store.
                WeltaLin.ClientModels.StoreItem[] tmpStore = new WeltaLin.ClientModels.StoreItem[result.Store.Count];
                for (int i = 0; i < result.Store.Count; i++) {
                    // Every item gets its own new ScriptableObject, because the PlayMaker array of
                    // this type holds Unity objects, not the PlayFab item class itself.
                    tmpStore[i] = ScriptableObject.CreateInstance<WeltaLin.ClientModels.StoreItem>();
                    tmpStore[i].storeItem = result.Store[i];
                }
                store.Values = tmpStore;

                if (log) {
                    Debug.Log("PVUELog - Getting Store Items was successful (Client)!");
                }
                Finish();
            }, errorCall => {
                // Errors are logged even when log is off, and store keeps its previous contents.
                Debug.Log("PVUELog - There was an error Getting Store Items (Client)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
        #endregion
    }
    #endregion
}
