using UnityEngine;
using HutongGames.PlayMaker;
using System;
using PlayFab;
using PlayFab.AdminModels;
using PlayFab.ClientModels;
using WeltaLin.AdminModels;
using WeltaLin.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// Client action that looks up account info by one identifier. It checks playfabID first, then
	/// userName, then email, then titleDisplayName.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Adds playfab username/password auth to an existing semi-anonymous account created via a 3rd party auth method.")]
	public class PVUEActionsClientGetAccountInfo : FsmStateAction
	{
		// Adding PlayFab Client API "GetAccountInfo" Direct call for Playmaker.
		//
		// Testing Library Used: PlayFab Unity SDK 0.12.181110
		//
				
		#region sdk
		[ActionSection("Request Properties")]
		[Tooltip("Unique PlayFab identifier of the user whose info is being requested. Optional, defaults to the authenticated user if no other lookup identifier set.")]
		public FsmString playfabID;
		
		[Tooltip("PlayFab Username for the account to find (if no PlayFabId is specified).")]
		public FsmString userName;
		
		[Tooltip("User email address for the account to find (if no Username is specified).")]
		public FsmString email;
		
		[Tooltip("Title-specific username for the account to find (if no Email is set).")]
		public FsmString titleDisplayName;
		#endregion
		
		#region response
		[ActionSection("Response Properties")]
		[Tooltip("Flags for which pieces of info to return for the user.")]
		[UIHint(UIHint.Variable)]
		[ObjectType(typeof(WeltaLin.ClientModels.UserAccountInfo))]
		public FsmObject userInfo;
		#endregion
		
		#region miscellaneous
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		#endregion
			
		public PVUEActionsClientGetAccountInfo()
		{
		}		
				
		/// <summary>
		/// Only the first non-empty identifier is sent. If all four are empty, the request is sent
		/// without an identifier and returns the authenticated user's info.
		/// </summary>
		public override void OnEnter()
		{   
			// The wrapper is created before the call, so each callback fills this same instance
			// and stores it in userInfo.
			WeltaLin.ClientModels.UserAccountInfo userInfoWrapper = ScriptableObject.CreateInstance<WeltaLin.ClientModels.UserAccountInfo>();
			if(!String.IsNullOrEmpty(playfabID.Value))
			{
				//Autos!
				var request = new PlayFab.ClientModels.GetAccountInfoRequest
				{
					PlayFabId = playfabID.Value,
				};
				// A playfabID lookup wins even when other fields are set too.
				PlayFabClientAPI.GetAccountInfo(
					request,
					result => {
					//P-VUE Data Stream
					userInfoWrapper.userAccountInfo = result.AccountInfo;
					// userInfo is assigned only on success, so after an error it keeps its
					// previous value.
					userInfo.Value = userInfoWrapper;
					if(log) { UnityEngine.Debug.Log("PVUELog - Getting User Account Info was successful (Client)!"); }
						Finish();
					},

					errorCall => 
					{   //error string debug
						UnityEngine.Debug.Log("PVUELog - There was an error Getting User Account Info (Client)! The error is: '" + errorCall.Error +"'!");
						error.Value = errorCall.Error.ToString();
						//pass error string to FsmEvent end
						Fsm.Event(errorEvent); 
					}
				);
			}
			else if(!String.IsNullOrEmpty(userName.Value))
			{
				//Autos!
				var request = new PlayFab.ClientModels.GetAccountInfoRequest
				{
					Username = userName.Value,
				};
				// Reached only when playfabID is null or empty.
				PlayFabClientAPI.GetAccountInfo(
					request,
					result => {
					//P-VUE Data Stream
					userInfoWrapper.userAccountInfo = result.AccountInfo;
					userInfo.Value = userInfoWrapper;
					if(log) { UnityEngine.Debug.Log("PVUELog - Getting User Account Info was successful (Client)!"); }
						Finish();
					},

					errorCall => 
					{   //error string debug
						UnityEngine.Debug.Log("PVUELog - There was an error Getting User Account Info (Client)! The error is: '" + errorCall.Error +"'!");
						error.Value = errorCall.Error.ToString();
						//pass error string to FsmEvent end
						Fsm.Event(errorEvent); 
					}
				);
			}
			else if(!String.IsNullOrEmpty(email.Value))
			{
				//Autos!
				var request = new PlayFab.ClientModels.GetAccountInfoRequest
				{
					Email = email.Value,
				};
				// Reached only when both playfabID and userName are empty.
				PlayFabClientAPI.GetAccountInfo(
					request,
					result => {
					//P-VUE Data Stream
					userInfoWrapper.userAccountInfo = result.AccountInfo;
					userInfo.Value = userInfoWrapper;
					if(log) { UnityEngine.Debug.Log("PVUELog - Getting User Account Info was successful (Client)!"); }
						Finish();
					},

					errorCall => 
					{   //error string debug
						UnityEngine.Debug.Log("PVUELog - There was an error Getting User Account Info (Client)! The error is: '" + errorCall.Error +"'!");
						error.Value = errorCall.Error.ToString();
						//pass error string to FsmEvent end
						Fsm.Event(errorEvent); 
					}
				);
			}
			else if(!String.IsNullOrEmpty(titleDisplayName.Value))
			{
				//Autos!
				var request = new PlayFab.ClientModels.GetAccountInfoRequest
				{
					TitleDisplayName = titleDisplayName.Value,
				};
				// Last fallback. It runs only when the three earlier identifiers are all empty.
				PlayFabClientAPI.GetAccountInfo(
					request,
					result => {
					//P-VUE Data Stream
					userInfoWrapper.userAccountInfo = result.AccountInfo;
					userInfo.Value = userInfoWrapper;
					if(log) { UnityEngine.Debug.Log("PVUELog - Getting User Account Info was successful (Client)!"); }
						Finish();
					},

					errorCall => 
					{   //error string debug
						UnityEngine.Debug.Log("PVUELog - There was an error Getting User Account Info (Client)! The error is: '" + errorCall.Error +"'!");
						error.Value = errorCall.Error.ToString();
						//pass error string to FsmEvent end
						Fsm.Event(errorEvent); 
					}
				);
			}
			else
			{
				// No lookup identifier set, so the request defaults to the authenticated user.
				var request = new PlayFab.ClientModels.GetAccountInfoRequest();
				PlayFabClientAPI.GetAccountInfo(
					request,
					result => {
					//P-VUE Data Stream
					userInfoWrapper.userAccountInfo = result.AccountInfo;
					userInfo.Value = userInfoWrapper;
					if(log) { UnityEngine.Debug.Log("PVUELog - Getting User Account Info was successful (Client)!"); }
						Finish();
					},

					errorCall => 
					{   //error string debug
						UnityEngine.Debug.Log("PVUELog - There was an error Getting User Account Info (Client)! The error is: '" + errorCall.Error +"'!");
						error.Value = errorCall.Error.ToString();
						//pass error string to FsmEvent end
						Fsm.Event(errorEvent); 
					}
				);
			}
		} //OnEnter end
	} //FsmStateAction end
} //Namespace end
