/*
 * Picks one result table node out of an array variable by position, writes its item type as text,
 * its item or table identifier and its weight into separate variables, and stores the chosen
 * wrapper. This is the per-node reader for the arrays built by the random result table listing
 * actions in this set. It ends with Finish.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Result Table Node properties using the given index.")]
	public class PVUEActionsAdminGetResultTableNodePropertiesFromIndex : FsmStateAction
	{
        /// <summary>
        /// Expects an array variable whose elements are ResultTableNode wrappers.
        /// </summary>
        [ActionSection("Request Properties")]
        [Tooltip("Array of result table nodes currently available.")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.AdminModels.ResultTableNode), "", 0, 0, 65536)]
        public FsmArray resultNodes;
        [Tooltip("The index of the value in the array.")]
        public FsmInt index;

        [ActionSection("Response Properties")]
        [Tooltip("Whether this entry in the table is an item or a link to another table. (Read Only)")]
        public FsmString resultItemType;
        [Tooltip("Either an ItemId, or the TableId of another random result table. (Read Only)")]
        public FsmString resultItem;
        [Tooltip("How likely this is to be rolled - larger numbers add more weight. (Read Only)")]
        public FsmInt weight;
        [Tooltip("Store the current Result Table Node Info. (Read Only)")]
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(WeltaLin.AdminModels.ResultTableNode))]
        public FsmObject storeResultNode;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // With two nodes, indices 0 and 1 work, while 2 or -1 throws IndexOutOfRangeException.
            // An element of another type becomes null and throws on the next line.
            ResultTableNode getResultNode = resultNodes.Values[index.Value] as ResultTableNode;
            PlayFab.AdminModels.ResultTableNode resultTableNode = getResultNode.resultTableNode;
            // The item type is converted to text by ToString.
            resultItemType.Value = resultTableNode.ResultItemType.ToString();
            resultItem.Value = resultTableNode.ResultItem;
            weight.Value = resultTableNode.Weight;
            // The wrapper is stored after the three copies, so a throw above keeps the old stored
            // node.
            storeResultNode.Value = getResultNode;
            Finish();
        }
	}
}
