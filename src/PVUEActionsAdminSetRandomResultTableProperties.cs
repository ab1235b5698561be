/*
 * Assembles a PlayFab random result table from a table id and an FsmArray of node holders, and
 * stores the table in an object variable through a ScriptableObject holder. The node holders are
 * of the type that the result-table-node properties action stores. Their nodes keep their array
 * order in the table, and the action finishes as soon as the state is entered, with no request
 * sent.
 */
using System;
using System.Collections.Generic;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Sets the Random Result Table properties.")]
    public class PVUEActionsAdminSetRandomResultTableProperties : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Unique name for this drop table.")]
        public FsmString tableID;

        [RequiredField]
        [UIHint(UIHint.Variable)]
        [Tooltip("Child nodes that indicate what kind of drop table item this actually is.")]
        [ArrayEditor(typeof(WeltaLin.AdminModels.ResultTableNode))]
        public FsmArray resultNodes;

        [ActionSection("Response Properties")]
        [RequiredField]
        [UIHint(UIHint.Variable)]
        [Tooltip("The Random Result Table . (Read Only)")]
        [ObjectType(typeof(WeltaLin.AdminModels.RandomResultTable))]
        public FsmObject randomResultTable;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            var table = new PlayFab.AdminModels.RandomResultTable();
            table.TableId = tableID.Value;

            // The as cast yields null for any element that is not a node holder, and the loop
            // would then throw NullReferenceException, so every element must be one.
            var nodeHolders = Array.ConvertAll(resultNodes.Values, value => value as WeltaLin.AdminModels.ResultTableNode);
            var nodes = new PlayFab.AdminModels.ResultTableNode[nodeHolders.Length];
            for (int i = 0; i < nodes.Length; i++)
            {
                nodes[i] = new PlayFab.AdminModels.ResultTableNode();
                nodes[i] = nodeHolders[i].resultTableNode;
            }
            // An empty resultNodes array gives an empty node list rather than a null one.
            table.Nodes = new List<PlayFab.AdminModels.ResultTableNode>(nodes);

            var holder = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.AdminModels.RandomResultTable>();
            holder.randomResultTable = table;
            randomResultTable.Value = holder;
            Finish();
        }
    }
}
