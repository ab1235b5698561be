/*
 * Picks one random result table listing out of an array variable by position, copies its catalog
 * version and table name, and rebuilds its child nodes as new ResultTableNode wrappers in an array
 * variable. It also stores the selected listing wrapper for later states. Everything happens in
 * OnEnter, which ends with Finish.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Random Result Table Listing properties using the given index.")]
	public class PVUEActionsAdminGetRandomResultTableListingPropertiesFromIndex : FsmStateAction
	{
        /// <summary>
        /// The array must hold RandomResultTableListing wrappers, and index chooses one of them.
        /// </summary>
        [ActionSection("Request Properties")]
        [Tooltip("Array of Random Result Table currently available.")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.AdminModels.RandomResultTableListing), "", 0, 0, 65536)]
        public FsmArray randomTables;
        [Tooltip("The index of the value in the array.")]
        public FsmInt index;

        [ActionSection("Response Properties")]
        [Tooltip("Catalog version this table is associated with. (Read Only)")]
        public FsmString catalogVersion;
        [Tooltip("Unique name for this drop table. (Read Only)")]
        public FsmString tableID;
        [Tooltip("Child nodes that indicate what kind of drop table item this actually is. (Read Only)")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.AdminModels.ResultTableNode), "", 0, 0, 65536)]
        public FsmArray nodes;
        [Tooltip("Store the current Random Result Table Listing Info. (Read Only)")]
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(WeltaLin.AdminModels.RandomResultTableListing))]
        public FsmObject storeRandomTable;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // An index outside 0 to length minus 1 throws IndexOutOfRangeException, and an element
            // of another type becomes null through the as cast and throws on the next line.
            var getRandomTable = randomTables.Values[index.Value] as RandomResultTableListing;
            PlayFab.AdminModels.RandomResultTableListing randomResultTableListing = getRandomTable.randomResultTableListing;
            catalogVersion.Value = randomResultTableListing.CatalogVersion;
            tableID.Value = randomResultTableListing.TableId;
            // This is sized from Nodes.Count: a listing with three nodes gives three slots, and
            // none gives an empty array.
            ResultTableNode[] storeResultTableNodes = new ResultTableNode[randomResultTableListing.Nodes.Count];
            for (int i = 0; i < randomResultTableListing.Nodes.Count; i++)
            {
                // CreateInstance is used because ResultTableNode is a ScriptableObject type, and
                // each slot gets its own new wrapper referencing the listing's node.
                storeResultTableNodes[i] = ScriptableObject.CreateInstance<ResultTableNode>();
                storeResultTableNodes[i].resultTableNode = randomResultTableListing.Nodes[i];
            }
            // Through array covariance the slot now holds a ResultTableNode array, so storing any
            // other type into it later throws ArrayTypeMismatchException.
            nodes.Values = storeResultTableNodes;
            // The listing wrapper is written last, so a throw while building nodes leaves the
            // previously stored listing unchanged.
            storeRandomTable.Value = getRandomTable;
            Finish();
        }
	}
}
