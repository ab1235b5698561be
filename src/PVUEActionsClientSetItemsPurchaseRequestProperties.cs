/*
 * Assembles a list of PlayFab item purchase requests from parallel inspector arrays and stores it
 * in an FSM array for a later state, without making any network call. OnEnter walks itemIDs and
 * reads quantities, annotations and upgradeFromItems at the same index to build one request per
 * item. It then wraps each request in a new ScriptableObject instance whose itemPurchaseRequest
 * field holds it. The wrappers replace the items array, and the action finishes at once.
 */
using HutongGames.PlayMaker.Actions;
using HutongGames.PlayMaker;
using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;
using System.Collections.Generic;
using WeltaLin.ClientModels;


namespace HutongGames.PlayMaker.Actions
{
  [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
  [Tooltip("Sets the Request Properties of the Statistic Update.")]
  public class PVUEActionsClientSetItemsPurchaseRequestProperties : FsmStateAction {
    [ActionSection("Request Properties")]
    [RequiredField]
    [Tooltip("Unique ItemId of the item to purchase.")]
    public FsmString [] itemIDs;

    [RequiredField]
    [Tooltip("How many of this item to purchase.")]
    public FsmInt [] quantities;

    [Tooltip("Title-specific text concerning this purchase.")]
    public FsmString [] annotations;

    [Tooltip("Items to be upgraded as a result of this purchase (upgraded items are hidden, as they are 'replaced' by the new items).")]
    [ArrayEditor(VariableType.String)]
    public UpgradeFromItems [] upgradeFromItems;

    [ActionSection("Response Properties")]
    [UIHint(UIHint.Variable)]
    [Tooltip("Statistics to return.")]
    [ArrayEditor(typeof(WeltaLin.ClientModels.ItemPurchaseRequest))]
    public FsmArray items;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;

    [Tooltip("Turn on the provide the debug info.")]
    public bool log;

    [Tooltip("Fire this event when a Login error is received.")]
    public FsmEvent errorEvent;


    [System.Serializable]
    public class UpgradeFromItems {
      [ArrayEditor(VariableType.String)]
      public FsmArray upgradeFromItems;
    }


    public override void OnEnter() {
      List<PlayFab.ClientModels.ItemPurchaseRequest> itemPuchaseRequests = new List<PlayFab.ClientModels.ItemPurchaseRequest>();
      // The item ID count drives the loop. quantities and upgradeFromItems are read
      // at the same index, so each must have at least as many entries as itemIDs, or an
      // IndexOutOfRangeException is thrown. annotations is optional and read only where present.
      for (int i = 0; i < itemIDs.Length; i++) {
        // The upgrade IDs are copied into a new List, so later edits to the FsmArray do not reach
        // the request.
        List<string> tempUpgradeFromItems = new List<string> ((string [])upgradeFromItems [i].upgradeFromItems.Values);

        itemPuchaseRequests.Add(new PlayFab.ClientModels.ItemPurchaseRequest());
        itemPuchaseRequests [i].ItemId = itemIDs [i].Value;
        // Convert.ToUInt32 throws OverflowException for a negative quantity. For example, 3
        // becomes 3u, while -1 stops OnEnter before Finish.
        itemPuchaseRequests [i].Quantity = System.Convert.ToUInt32 (quantities [i].Value);
        itemPuchaseRequests [i].Annotation = (annotations != null && i < annotations.Length) ? annotations [i].Value : null;
        itemPuchaseRequests [i].UpgradeFromItems = tempUpgradeFromItems;
      }

      // For example, two item IDs give two requests and a wrapper array of length two, in the same
      // order.
      WeltaLin.ClientModels.ItemPurchaseRequest [] tempArr = new WeltaLin.ClientModels.ItemPurchaseRequest [itemPuchaseRequests.Count];

      for (int i = 0; i < itemPuchaseRequests.Count; i++) {
        tempArr [i] = ScriptableObject.CreateInstance<WeltaLin.ClientModels.ItemPurchaseRequest> ();
        tempArr [i].itemPurchaseRequest = itemPuchaseRequests [i];
      }
      items.Values = tempArr;

      Finish ();
    }
  }
}
