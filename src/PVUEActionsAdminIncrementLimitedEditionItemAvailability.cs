/*
 * Raises the remaining stock of a limited edition catalog item by a given amount through the
 * PlayFab admin API. OnEnter sends the item ID, catalog version and amount in one request. Nothing
 * from the response is kept: the success callback only logs if asked and then calls Finish.
 * Failures store the error code's name in error and fire errorEvent, leaving the action
 * unfinished.
 */
namespace HutongGames.PlayMaker.Actions
{
    using PlayFab;
    using Debug = UnityEngine.Debug;

    /// <creationDate>
    /// 13/01/2019
    /// </creationDate>
    /// <summary>
    /// Increases the global count for the given scarce resource.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Increases the global count for the given scarce resource.")]
    public class PVUEActionsAdminIncrementLimitedEditionItemAvailability : FsmStateAction
    {
        #region Variables
        /// <summary>
        /// Forwarded unchanged; no check for zero or negative amounts happens here.
        /// </summary>
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("TAmount to increase availability by.")]
        public FsmInt amount;

        [RequiredField]
        [Tooltip("The item which needs more availability.")]
        public FsmString itemID;

        /// <summary>
        /// Sent even when empty; the variable's Value goes into the request as it stands.
        /// </summary>
        [RequiredField]
        [Tooltip("Which catalog is being updated. If null, uses the default catalog.")]
        public FsmString catalogVersion;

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
            PlayFab.AdminModels.IncrementLimitedEditionItemAvailabilityRequest request = new PlayFab.AdminModels.IncrementLimitedEditionItemAvailabilityRequest
            {
                ItemId = itemID.Value,
                CatalogVersion = catalogVersion.Value,
                Amount = amount.Value,
            };

            // The new availability is not read back; the check-availability action can be run
            // afterwards to see the count.
            PlayFabAdminAPI.IncrementLimitedEditionItemAvailability(request, (result) =>
            {
                if (log)
                {
                    Debug.Log("PVUELog - Incrementing Limited Edition Item Availability was successful!");
                }

                Finish();
            }, (errorCall) =>
            {
                // Logged regardless of log.
                Debug.Log("PVUELog - There was an error Incrementing Limited Edition Item Availability! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
        #endregion
    }
}
