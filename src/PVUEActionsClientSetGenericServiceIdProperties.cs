/*
 * Builds a PlayFab generic service id from a service name and a user id, then hands it to other
 * actions wrapped in a WeltaLin object. OnEnter fills the PlayFab model, wraps it, stores the
 * wrapper in genericId, and finishes. It makes no network call.
 */
using UnityEngine;

using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Ecosystem.Utils;

using PlayFab.ClientModels;

using PlayFab;

using WeltaLin.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Sets the Request Properties of the Generic Service Id.")]
	public class PVUEActionsClientSetGenericServiceIdProperties : FsmStateAction
	{
		[ActionSection ("Request Properties")]

		[Tooltip("Name of the service for which the player has a unique identifier.")]
		public FsmString serviceName;
		[Tooltip("Unique identifier of the player in that service.")]
		public FsmString userId;

		[ActionSection ("Response Properties")]

		[Tooltip("Player Combined Info Request to return.")][UIHint(UIHint.Variable)][ObjectType(typeof(WeltaLin.ClientModels.GenericServiceId))]
		public FsmObject genericId;

		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			// Both strings are copied as they are, including null or empty values, and nothing is
			// checked here.
			PlayFab.ClientModels.GenericServiceId ccGenericId = new PlayFab.ClientModels.GenericServiceId();
			ccGenericId.ServiceName = serviceName.Value;
			ccGenericId.UserId = userId.Value;

			// The wrapper is a ScriptableObject, so it is made through CreateInstance as Unity
			// requires. Each entry into the state creates a new one.
			WeltaLin.ClientModels.GenericServiceId genericServiceId = (WeltaLin.ClientModels.GenericServiceId)ScriptableObject.CreateInstance (typeof(WeltaLin.ClientModels.GenericServiceId));
			genericServiceId.genericServiceId = ccGenericId;

			// Assigned only after the wrapper holds the model, so genericId never sees a
			// half-built object.
			genericId.Value = genericServiceId;

			Finish ();
		}
	}
}
