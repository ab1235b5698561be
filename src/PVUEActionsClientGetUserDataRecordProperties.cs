/*
 * Splits one stored user data record into its value, its last update time and its permission for
 * use in PlayMaker. OnEnter unwraps the PlayFab record inside the WeltaLin wrapper, writes the
 * three outputs, and finishes at once.
 */
using System;

using UnityEngine;

using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Ecosystem.Utils;

using PlayFab;

using WeltaLin.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Stored User Data Record properties.")]
	public class PVUEActionsClientGetUserDataRecordProperties : FsmStateAction
	{
		[ActionSection ("Request Properties")]

		[RequiredField][UIHint(UIHint.Variable)][Tooltip("The stored User Data Record.")][ObjectType(typeof(WeltaLin.ClientModels.UserDataRecord))]
		public FsmObject userData;

		[ActionSection ("Response Properties")]

		[Tooltip("Data stored for the specified group data key. (Read Only)")]
		public FsmString value;
		[Tooltip("Timestamp for when this data was last updated. (Read Only)")]
		public FsmString lastUpdated;
		[Tooltip("Indicates whether this data can be read by all users (public) or only members of the group (private). (Read Only)")][ObjectType(typeof(PlayFab.ClientModels.UserDataPermission))]
		public FsmEnum permission;

		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			// The as cast needs the variable to hold the wrapper type, and any other object gives
			// null.
			UserDataRecord data = userData.Value as UserDataRecord;
			PlayFab.ClientModels.UserDataRecord ccUserData = data.userDataRecord;

			value.Value = ccUserData.Value;
			// The time becomes text in the current culture's date format.
			lastUpdated.Value = ccUserData.LastUpdated.ToString ();
			// The permission is turned into its name and parsed back into its own enum type, which
			// gives the same value typed for the FsmEnum output. For example, a Public permission
			// becomes the text Public and then Public again.
			PlayFab.ClientModels.UserDataPermission checkPermission = (PlayFab.ClientModels.UserDataPermission)System.Enum.Parse (ccUserData.Permission.GetType (), ccUserData.Permission.ToString ());
			permission.Value = checkPermission;

			Finish ();
		}
	}
}
