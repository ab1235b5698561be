/*
 * Unwraps one random result table listing from an object variable and copies its catalog version
 * and table name. It also rebuilds the listing's child nodes as an array of ResultTableNode
 * wrappers, so other actions can read each node in turn. Each entry creates new wrapper objects
 * and reuses none from an earlier run.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Random Result Table Listing properties.")]
	public class PVUEActionsAdminGetRandomResultTableListingProperties : FsmStateAction
	{
        [ActionSection("Request Properties")]
        [Tooltip("Array of Random Result Table currently available.")]
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(WeltaLin.AdminModels.RandomResultTableListing))]
        public FsmObject randomTables;

        [ActionSection("Response Properties")]
        [Tooltip("Catalog version this table is associated with. (Read Only)")]
        public FsmString catalogVersion;
        [Tooltip("Unique name for this drop table. (Read Only)")]
        public FsmString tableID;
        [Tooltip("Child nodes that indicate what kind of drop table item this actually is. (Read Only)")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.AdminModels.ResultTableNode), "", 0, 0, 65536)]
        public FsmArray nodes;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // The as cast gives null for an empty variable or another type, and the next line then
            // throws NullReferenceException.
            var getRandomTable = randomTables.Value as RandomResultTableListing;
            PlayFab.AdminModels.RandomResultTableListing randomResultTableListing = getRandomTable.randomResultTableListing;
            catalogVersion.Value = randomResultTableListing.CatalogVersion;
            tableID.Value = randomResultTableListing.TableId;
            // The array is sized from Nodes.Count, so a listing with no nodes yields an empty
            // array, and a null Nodes list throws here.
            ResultTableNode[] storeResultTableNodes = new ResultTableNode[randomResultTableListing.Nodes.Count];
            for (int i = 0; i < randomResultTableListing.Nodes.Count; i++)
            {
                // ResultTableNode is a ScriptableObject type, so each wrapper is made through
                // ScriptableObject.CreateInstance, and it then holds a reference to the listing's
                // own node.
                storeResultTableNodes[i] = ScriptableObject.CreateInstance<ResultTableNode>();
                storeResultTableNodes[i].resultTableNode = randomResultTableListing.Nodes[i];
            }
            // The typed array enters the object array slot through array covariance, so later
            // writing anything but a ResultTableNode into nodes.Values throws
            // ArrayTypeMismatchException.
            nodes.Values = storeResultTableNodes;
            Finish();
        }
	}
}
