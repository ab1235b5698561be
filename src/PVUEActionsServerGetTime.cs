/*
 * Reads the current time from the PlayFab server API inside a PlayMaker state. OnEnter sends an
 * empty request; the success callback later writes the time as text into time and finishes, while
 * the failure callback logs, stores the error text and fires errorEvent without finishing.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves the current server time.")]
    public class PVUEActionsServerGetTime : FsmStateAction
	{

        #region Response Properties
        [ActionSection("Response Properties")]

        [Tooltip("Current server time when the request was received, in UTC. (Read Only)")]
        public FsmString time;

        #endregion // Response Properties.

        #region Miscellaneous

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
		public FsmString error;

		/// <summary>
		/// Only the success log depends on this flag; the error message is always written.
		/// </summary>
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

        #endregion // Miscellaneous.

        public override void OnEnter()
		{
            // Setup GetTimeRequest
            GetTimeRequest request = new GetTimeRequest()
            {
            };

			// The call returns before the response arrives, so time keeps its old value until the
			// success callback runs. The time is stored with DateTime.ToString(), so its text
			// format follows the current culture.
			PlayFabServerAPI.GetTime(request,
				result =>
				{
                    // Current server time when the request was received, in UTC.
                    time.Value = result.Time.ToString();

                    //Send Log.
                    if (log) Debug.Log("PVUELog - Getting Time was successful (Server)!");

					// End of action.
					Finish();
				},errorCallBack =>
				{
                    //Send Log.
                    Debug.Log("PVUELog - There was an error Getting Time (Server)! The error is: '" + errorCallBack.Error + "'!");

					//Error
					error.Value = errorCallBack.Error.ToString();
					
					//Play Maker Error
					Fsm.Event(errorEvent);
				});
        }
    }
}
