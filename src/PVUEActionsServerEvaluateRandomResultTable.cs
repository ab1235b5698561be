/*
 * Asks the PlayFab server API to evaluate one random result table and stores the single ItemId it
 * returns, as a PlayMaker state action. OnEnter sends the table ID and an optional catalog
 * version. The success callback writes resultItemID and calls Finish. The error callback logs,
 * stores the error text and sends errorEvent without finishing.
 */
namespace HutongGames.PlayMaker.Actions
{
    using PlayFab.ServerModels;
    using PlayFab;
    using UnityEngine;

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Returns the result of an evaluation of a Random Result Table - the ItemId from the game Catalog which would have been added to the player inventory, if the Random Result Table were added via a Bundle or a call to UnlockContainer.")]
    public class PVUEActionsServerEvaluateRandomResultTable : FsmStateAction
    {
        [ActionSection("Request Properties")]

        // EvaluateRandomResultTableRequest
        [RequiredField]
        [Tooltip("The unique identifier of the Random Result Table to use.")]
        public FsmString tableID;
        /// <summary>
        /// Not marked RequiredField, so it may be left unset; its Value is copied into
        /// CatalogVersion unchanged.
        /// </summary>
        [Tooltip("Specifies the catalog version that should be used to evaluate the Random Result Table. If unspecified, uses default/primary catalog.")]
        public FsmString catalogVersion;

        [ActionSection("Response Properties")]

        // EvaluateRandomResultTableResult
        [Tooltip("Unique identifier for the item returned from the Random Result Table evaluation, for the given catalog.")]
        public FsmString resultItemID;

        [ActionSection("Miscellaneous Properties")]

        // Miscellaneous Properties
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            EvaluateRandomResultTableRequest request = new EvaluateRandomResultTableRequest
            {
                // EvaluateRandomResultTableRequest
                TableId = tableID.Value,
                CatalogVersion = catalogVersion.Value
            };

            // Each entry of the state sends a new request, and a successful reply overwrites
            // resultItemID from any earlier run.
            PlayFabServerAPI.EvaluateRandomResultTable(request, result => {

                // EvaluateRandomResultTableResult
                resultItemID.Value = result.ResultItemId;

                if (log)
                    Debug.Log("PVUELog - Evaluating Random Result Table was successful!");

                Finish();
            }, errorCall => {

                // This error log ignores the log flag, which gates only the success message below.
                Debug.Log("PVUELog - There was an error Evaluating Random Result Table! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
