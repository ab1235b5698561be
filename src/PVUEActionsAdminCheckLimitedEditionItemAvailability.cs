/*
 * Reads how many copies of a limited edition catalog item remain, using the PlayFab admin API.
 * OnEnter builds the request from the item ID and catalog version and sends it. On success the
 * remaining count goes into amount and the action finishes. On failure the error code's name goes
 * to error and errorEvent fires, with the action left unfinished.
 */
namespace HutongGames.PlayMaker.Actions
{
    using PlayFab;
    using PlayFab.AdminModels;
    using Debug = UnityEngine.Debug;

    /// <creationDate>
    /// 13/01/2019
    /// </creationDate>
    /// <summary>
    /// Checks the global count for the limited edition item.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Checks the global count for the limited edition item.")]
    public class PVUEActionsAdminCheckLimitedEditionItemAvailability : FsmStateAction
    {
        #region Variables
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("The item to check for.")]
        public FsmString itemID;

        [RequiredField]
        [Tooltip("Which catalog is being updated. If null, uses the default catalog.")]
        public FsmString catalogVersion;

        /// <summary>
        /// Marked required even though it is an output: it must be bound to an FSM int variable to
        /// receive the count.
        /// </summary>
        [ActionSection("Response Properties")]
        [RequiredField]
        [Tooltip("The amount of the specified resource remaining.")]
        public FsmInt amount;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        #endregion

        #region Overrides
        public override void OnEnter()
        {
            CheckLimitedEditionItemAvailabilityRequest request = new CheckLimitedEditionItemAvailabilityRequest
            {
                ItemId = itemID.Value,
                CatalogVersion = catalogVersion.Value,
            };

            PlayFabAdminAPI.CheckLimitedEditionItemAvailability(request, (result) =>
            {
                // Written before Finish so anything following this state reads the fresh count; on
                // error it keeps its earlier value.
                amount.Value = result.Amount;

                if (log)
                {
                    Debug.Log("PVUELog - Checking Limited Edition Item Availability was successful!");
                }

                Finish();
            }, (errorCall) =>
            {
                // This log line ignores the log flag.
                Debug.Log("PVUELog - There was an error Checking Limited Edition Item Availability! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
        #endregion
    }
}
