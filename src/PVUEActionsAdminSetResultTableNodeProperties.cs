/*
 * Builds one PlayFab result-table node from an enum type, an item or table id and a weight, and
 * stores it in an object variable through a ScriptableObject holder. It sends nothing and finishes
 * as soon as the state is entered.
 */
using System;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Sets the Result Table Node properties.")]
    public class PVUEActionsAdminSetResultTableNodeProperties : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [Tooltip("Whether this entry in the table is an item or a link to another table.")]
        [ObjectType(typeof(PlayFab.AdminModels.ResultTableNodeType))]
        public FsmEnum resultItemType;

        [Tooltip("Either an ItemId, or the TableId of another random result table.")]
        public FsmString resultItem;

        [Tooltip("How likely this is to be rolled - larger numbers add more weight.")]
        public FsmInt weight;

        [ActionSection("Response Properties")]
        [UIHint(UIHint.Variable)]
        [Tooltip("The Result Table Node result. (Read Only)")]
        [ObjectType(typeof(WeltaLin.AdminModels.ResultTableNode))]
        public FsmObject resultTableNode;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            var node = new PlayFab.AdminModels.ResultTableNode();
            // The enum value is turned back into a value of its own type by parsing its name, then
            // cast. If resultItemType holds a different enum type, the cast throws
            // InvalidCastException.
            var itemType = (PlayFab.AdminModels.ResultTableNodeType)Enum.Parse(resultItemType.Value.GetType(), resultItemType.Value.ToString());
            node.ResultItemType = itemType;
            node.ResultItem = resultItem.Value;
            // No range check is made, so zero or negative weights are passed through unchanged.
            node.Weight = weight.Value;

            var holder = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.AdminModels.ResultTableNode>();
            holder.resultTableNode = node;
            resultTableNode.Value = holder;
            Finish();
        }
    }
}
