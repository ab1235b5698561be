/*
 * Unwraps one result table node from an object variable and writes its item type as text, its item
 * or table identifier, and its weight into separate variables. The whole read happens in OnEnter,
 * which ends with Finish.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Result Table Node properties.")]
	public class PVUEActionsAdminGetResultTableNodeProperties : FsmStateAction
	{
        /// <summary>
        /// Expects an object variable holding a single ResultTableNode wrapper, not an array.
        /// </summary>
        [ActionSection("Request Properties")]
        [Tooltip("Array of result table nodes currently available.")]
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(WeltaLin.AdminModels.ResultTableNode))]
        public FsmObject resultNodes;
        [Tooltip("The index of the value in the array.")]
        public FsmInt index;

        [ActionSection("Response Properties")]
        [Tooltip("Whether this entry in the table is an item or a link to another table. (Read Only)")]
        public FsmString resultItemType;
        [Tooltip("Either an ItemId, or the TableId of another random result table. (Read Only)")]
        public FsmString resultItem;
        [Tooltip("How likely this is to be rolled - larger numbers add more weight. (Read Only)")]
        public FsmInt weight;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // The as cast yields null for an empty variable or another type, which throws
            // NullReferenceException when the inner node is read.
            ResultTableNode getResultNode = resultNodes.Value as ResultTableNode;
            PlayFab.AdminModels.ResultTableNode resultTableNode = getResultNode.resultTableNode;
            // The item type is stored as its ToString text, so later logic compares strings rather
            // than values.
            resultItemType.Value = resultTableNode.ResultItemType.ToString();
            resultItem.Value = resultTableNode.ResultItem;
            // Weight goes into the int variable without conversion.
            weight.Value = resultTableNode.Weight;
            Finish();
        }
	}
}
