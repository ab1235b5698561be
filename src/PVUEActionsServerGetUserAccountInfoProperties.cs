/*
 * Flattens one stored user account record into many PlayMaker variables. These cover the account
 * ID, creation time and user name, the title-specific details, and the data of each linked
 * service: Facebook, Steam, Game Center, iOS and Android devices, Kongregate, PSN, Google, Xbox
 * and a custom ID. OnEnter unwraps the FsmObject into the imported UserAccountInfo wrapper and
 * casts its inner value to the PlayFab server model. It copies the fields it reads
 * unconditionally, then fills each optional section only when that part of the record is present.
 * It logs success if asked and finishes in the same frame.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using WeltaLin.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// PlayFab Actions.
	/// </summary>
	[ActionCategory ("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip ("Retrieves the User Info properties.")]
	public class PVUEActionsServerGetUserAccountInfoProperties : FsmStateAction
	{
		#region Request Properties
		[ActionSection ("Request Properties")]
		
		//Required.
		[UIHint (UIHint.Variable)]
		[Tooltip ("Stored properties of User Account Info.")]
		[ObjectType (typeof(UserAccountInfo))]
		public FsmObject userInfo;
		#endregion

		#region General Properties
		/// <summary>
		/// This is the only section header declared here. The title, private and linked-service
		/// fields after it carry no header of their own, so the inspector lists them under Response
		/// Properties.
		/// </summary>
		[ActionSection ("Response Properties")]
		
		[Tooltip ("Unique identifier for the user account. (Read Only)")]
		public FsmString playfabIDResponse;
		
		[Tooltip ("Timestamp indicating when the user account was created. (Read Only)")]
		public FsmString created;
		
		[Tooltip ("User account name in the PlayFab service. (Read Only)")]
		public FsmString userName;
		#endregion

		#region Title Properties
		[Tooltip ("Title-specific information for the user account. Name of the user, as it is displayed in-game. (Read Only)")]
		public FsmString titleInfoDisplayName;
		
		[Tooltip ("Title-specific information for the user account. Source by which the user first joined the game, if known. (Read Only)")]
		public FsmString titleInfoOrigination;
		
		[Tooltip ("Title-specific information for the user account. Timestamp indicating when the user was first associated with this game (this can differ significantly from when the user first registered with PlayFab). (Read Only)")]
		public FsmString titleInfoCreated;
		
		[Tooltip ("Title-specific information for the user account. Timestamp indicating when the user first signed into this game (this can differ from the Created timestamp, as other events, such as issuing a beta key to the user, can associate the title to the user). (Read Only)")]
		public FsmString titleInfoFirstLogin;
		
		[Tooltip ("Timestamp for the last user login for this title. (Read Only)")]
		public FsmString titleInfoLastLogin;
		
		[Tooltip ("Boolean indicating whether or not the user is currently banned for a title. (Read Only)")]
		public FsmBool titleInfoIsBanned;
		#endregion

		#region Private Info Properties
		/// <summary>
		/// The email is copied only when PrivateInfo is present; it is personal data, so take care
		/// where this variable is logged or displayed.
		/// </summary>
		[Tooltip ("Personal information for the user which is considered more sensitive. This is Email. (Read Only)")]
		public FsmString privateInfoEmail;
		#endregion
		
		#region Facebook Info Properties
		[Tooltip ("User Facebook information, if a Facebook account has been linked. Facebook identifier. (Read Only)")]
		public FsmString facebookInfoID;
		
		[Tooltip ("User Facebook information, if a Facebook account has been linked. Facebook full name. (Read Only)")]
		public FsmString facebookInfoName;
		#endregion
		
		#region Steam Info Properties
		[Tooltip ("User Steam information, if a Steam account has been linked. Steam identifier. (Read Only)")]
		public FsmString steamInfoID;
		
		[Tooltip ("User Steam information, if a Steam account has been linked. The country in which the player resides, from Steam data. (Read Only)")]
		public FsmString steamInfoCountry;
		
		[Tooltip ("User Steam information, if a Steam account has been linked. Currency type set in the user Steam account. (Read Only)")]
		public FsmString steamInfoCurrency;
		
		[Tooltip ("User Steam information, if a Steam account has been linked. What stage of game ownership the user is listed as being in, from Steam. (Read Only)")]
		public FsmString steamInfoActivation;
		#endregion
		
		#region GameCenter Info Properties
		[Tooltip ("User Gamecenter information, if a Gamecenter account has been linked. Gamecenter identifier. (Read Only)")]
		public FsmString gameCenterInfoID;
		#endregion

		#region iOS Device Info Properties
		[Tooltip ("User iOS device information, if an iOS device has been linked. iOS device ID. (Read Only)")]
		public FsmString iOSInfoDeviceID;
		#endregion
		
		#region Android Device Info Properties
		[Tooltip ("User Android device information, if an Android device has been linked. Android device ID. (Read Only)")]
		public FsmString androidInfoDeviceID;
		#endregion
		
		#region Kongregate Info Properties
		[Tooltip ("User Kongregate account information, if a Kongregate account has been linked. Kongregate ID. (Read Only)")]
		public FsmString kongregateInfoID;
		
		[Tooltip ("User Kongregate account information, if a Kongregate account has been linked. Kongregate Username. (Read Only)")]
		public FsmString kongregateInfoName;
		#endregion
		
		#region PSN Info Properties
		[Tooltip ("User PSN account information, if a PSN account has been linked. PSN account ID. (Read Only)")]
		public FsmString PSNInfoAccountID;
		
		[Tooltip ("User PSN account information, if a PSN account has been linked. PSN online ID. (Read Only)")]
		public FsmString PSNInfoOnlineID;
		#endregion

		#region Google Info Properties
		[Tooltip ("User Google account information, if a Google account has been linked. Google ID. (Read Only)")]
		public FsmString googleInfoID;
		
		[Tooltip ("User Google account information, if a Google account has been linked. Email address of the Google account. (Read Only)")]
		public FsmString googleInfoEmail;
		
		[Tooltip ("User Google account information, if a Google account has been linked. Locale of the Google account. (Read Only)")]
		public FsmString googleInfoLocale;
		
		[Tooltip ("User Google account information, if a Google account has been linked. Gender information of the Google account. (Read Only)")]
		public FsmString googleInfoGender;
		#endregion
		
		#region XBox Info Properties
		[Tooltip ("User XBox account information, if a XBox account has been linked. XBox user ID. (Read Only)")]
		public FsmString XBOXInfoID;
		#endregion

		#region Custom Info Properties
		[Tooltip ("Custom ID information, if a custom ID has been assigned. Custom ID. (Read Only)")]
		public FsmString customIDInfoID;
		#endregion

		#region Miscellaneous Properties
		[ActionSection ("Miscellaneous Properties")]
		
		
		[Tooltip ("Gets the error string fired.")]
		public FsmString error;
		
		[Tooltip ("Turn on the provide the debug info.")]
		public bool log;
		
		[Tooltip ("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		#endregion
		
		public override void OnEnter ()
		{
			// The variable must hold the imported wrapper type; as gives null for any other
			// object.
			UserAccountInfo uaiClass = (userInfo.Value as UserAccountInfo);
			
			// The explicit cast needs the wrapper's inner value to be the PlayFab server
			// UserAccountInfo; any other non-null object throws InvalidCastException.
			var p = (PlayFab.ServerModels.UserAccountInfo)uaiClass.userAccountInfo;
			
			//Response
			playfabIDResponse.Value = p.PlayFabId;
			// Times are turned into text with ToString, so their format follows the current
			// culture of the machine.
			created.Value = p.Created.ToString();
			userName.Value = p.Username;
			
			// TitleInfo is read without a presence check, so the record must carry it. Unlike the
			// linked-service sections below, it is treated as always there.
			titleInfoDisplayName.Value = p.TitleInfo.DisplayName;
			// Origination is stored as its ToString text because the output is a string.
			titleInfoOrigination.Value = p.TitleInfo.Origination.ToString();
			titleInfoCreated.Value = p.TitleInfo.Created.ToString();
			titleInfoFirstLogin.Value = p.TitleInfo.FirstLogin.ToString();
			titleInfoLastLogin.Value = p.TitleInfo.LastLogin.ToString();
			// A nullable bool with no value is read as false.
			titleInfoIsBanned.Value = p.TitleInfo.isBanned.GetValueOrDefault();

			//Private Statistic
			if (p.PrivateInfo != null)
			{
				// Each optional section is copied only when it is present. When one is missing,
				// its output variables are not cleared and keep whatever they held before this
				// run. A state reused for several accounts can therefore still show values from an
				// earlier one.
				privateInfoEmail.Value = p.PrivateInfo.Email;
			}
			
			//FaceBook Statistic
			if (p.FacebookInfo != null)
			{
				// Both Facebook fields come from the same object, so they are set together or not
				// at all.
				facebookInfoID.Value = p.FacebookInfo.FacebookId;
				facebookInfoName.Value = p.FacebookInfo.FullName;
			}
			
			//Steam Statistic
			if (p.SteamInfo != null)
			{
				steamInfoID.Value = p.SteamInfo.SteamId;
				steamInfoCountry.Value = p.SteamInfo.SteamCountry;
				// Currency and activation status are turned into text with ToString to fit the
				// string outputs.
				steamInfoCurrency.Value = p.SteamInfo.SteamCurrency.ToString();
				steamInfoActivation.Value = p.SteamInfo.SteamActivationStatus.ToString();
			}
			
			//GameCenter Statistic
			if (p.GameCenterInfo != null)
			{
				gameCenterInfoID.Value = p.GameCenterInfo.GameCenterId;
			}
			
			//IOS Statistic
			if (p.IosDeviceInfo != null)
			{
				// The iOS and Android device IDs are each copied from their own section, so a
				// linked iOS device does not affect the Android output.
				iOSInfoDeviceID.Value = p.IosDeviceInfo.IosDeviceId;
			}
			
			//Android Statistic
			if (p.AndroidDeviceInfo != null)
			{
				androidInfoDeviceID.Value = p.AndroidDeviceInfo.AndroidDeviceId;
			}
			
			//Kongregate Statistic
			if (p.KongregateInfo != null)
			{
				kongregateInfoID.Value = p.KongregateInfo.KongregateId;
				kongregateInfoName.Value = p.KongregateInfo.KongregateName;
			}
			
			//PSN Statistic
			if (p.PsnInfo != null)
			{
				PSNInfoAccountID.Value = p.PsnInfo.PsnAccountId;
				PSNInfoOnlineID.Value = p.PsnInfo.PsnOnlineId;
			}
			
			//Google Statistic
			if (p.GoogleInfo != null)
			{
				// Gender and locale are assigned in the opposite order to their field
				// declarations. The order does not matter, since each line writes a distinct
				// variable.
				googleInfoID.Value = p.GoogleInfo.GoogleId;
				googleInfoEmail.Value = p.GoogleInfo.GoogleEmail;
				googleInfoGender.Value = p.GoogleInfo.GoogleGender;
				googleInfoLocale.Value = p.GoogleInfo.GoogleLocale;
			}

			//XBOX Statistic
			if (p.XboxInfo != null)
			{
				XBOXInfoID.Value = p.XboxInfo.XboxUserId;
			}

			//Custom Statistic
			if (p.CustomIdInfo != null)
			{
				// As with the other linked services, a missing custom ID leaves customIDInfoID as
				// it was.
				customIDInfoID.Value = p.CustomIdInfo.CustomId;
			}

			// The console message comes only after every output has been written, so it marks a
			// complete copy.
			if (log == true) 
			{
				Debug.Log ("PVUELog - Getting User Account Info Properties was successful!");
			}
				
			// Finish ends the action in the same frame, letting the state move on once its other
			// actions are done.
			Finish ();
		}
	}
}
