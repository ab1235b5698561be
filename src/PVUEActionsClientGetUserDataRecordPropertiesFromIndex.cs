/*
 * Picks one user data record from an array by index and splits it into its value, last update time
 * and permission. It also stores the chosen record for later use. OnEnter does the lookup, the
 * unwrapping and the copying in one pass, then finishes.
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
	[Tooltip("Retrieves the User Data Record using given index.")]
	public class PVUEActionsClientGetUserDataRecordPropertiesFromIndex : FsmStateAction
	{
		[ActionSection ("Request Properties")]

		[RequiredField][UIHint(UIHint.Variable)][Tooltip("Array of User Data Records.")][ArrayEditor(typeof(UserDataRecord),"",0,0,65536)]
		public FsmArray userDatas;
		[Tooltip("The index of the item requested from the Cart Items.")]
		public FsmInt index;

		[ActionSection ("Response Properties")]

		[Tooltip("Data stored for the specified group data key. (Read Only)")]
		public FsmString value;
		[Tooltip("Timestamp for when this data was last updated. (Read Only)")]
		public FsmString lastUpdated;
		[Tooltip("Indicates whether this data can be read by all users (public) or only members of the group (private). (Read Only)")][ObjectType(typeof(PlayFab.ClientModels.UserDataPermission))]
		public FsmEnum permission;

		[UIHint(UIHint.Variable)][Tooltip("Store the current User Data Info. Only the current index is stored in this array.")][ObjectType(typeof(WeltaLin.ClientModels.UserDataRecord))]
		public FsmObject storeUserData;

		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			object[] miscObj = userDatas.Values;
			// Elements are plain objects, and each must be a UserDataRecord wrapper for the as
			// cast to give a usable result.
			UserDataRecord data = miscObj[index.Value] as UserDataRecord;
			PlayFab.ClientModels.UserDataRecord ccUserData = data.userDataRecord;

			value.Value = ccUserData.Value;
			lastUpdated.Value = ccUserData.LastUpdated.ToString ();
			// Round-trips the permission through its name so the FsmEnum receives a
			// UserDataPermission value, as the single-record action does.
			PlayFab.ClientModels.UserDataPermission checkPermission = (PlayFab.ClientModels.UserDataPermission)System.Enum.Parse (ccUserData.Permission.GetType (), ccUserData.Permission.ToString ());
			permission.Value = checkPermission;

			// Stores the same wrapper that was read, so the single-record action can read it again
			// without the array.
			storeUserData.Value = data;

			Finish ();
		}
	}
}
