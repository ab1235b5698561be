/*
 * Writes one publisher-wide key-value pair through the PlayFab server API inside a PlayMaker
 * state. OnEnter copies key and value into the request and sends it. The success callback reads
 * nothing from the response: it logs when enabled and finishes. The failure callback logs, records
 * the error text and fires errorEvent without calling Finish.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Updates the key-value store of custom publisher settings.")]
    public class PVUEActionsServerSetPublisherData : FsmStateAction
	{

        #region Request Properties
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Key we want to set a value on (note, this is additive - will only replace an existing key's value if they are the same name.) Keys are trimmed of whitespace. Keys may not begin with the '!' character.")]
        public FsmString key;

        /// <summary>
        /// Read once at OnEnter and sent as-is.
        /// </summary>
        [Tooltip("New value to set. Set to null to remove a value.")]
        public FsmString value;

        #endregion // Request Properties.

        #region Miscellaneous

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        /// <summary>
        /// Affects only the success message; errors are logged regardless.
        /// </summary>
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		#endregion // Miscellaneous.

        public override void OnEnter()
        {
            // Setup SetPublisherDataRequest
            SetPublisherDataRequest request = new SetPublisherDataRequest()
            {
                Key = key.Value,
                Value = value.Value,

            };

            // The call returns immediately, and the action stays active until one of the callbacks
            // runs.
            PlayFabServerAPI.SetPublisherData(request, result =>
            {
                //Send Log.
                if (log)
                    Debug.Log("PVUELog - Setting Publisher Data was successful (Server)!");

                // End of action.
                Finish();
            }, errorCall =>
            {
                // Send Log.
                Debug.Log("PVUELog - There was an error Setting Publisher Data (Server)! The error is: '" + errorCall.Error + "'!");

                // Gets the error string fired.
                error.Value = errorCall.Error.ToString();

                // Fire this event when a Login error is received.
                Fsm.Event(errorEvent);
            });
        }
	}
}
