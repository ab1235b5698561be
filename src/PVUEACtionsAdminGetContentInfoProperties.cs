/*
 * Reads one stored content wrapper from an FsmObject and copies the key, size and last-modified
 * time of the PlayFab content record inside it into three FSM outputs. OnEnter does all the work
 * and then calls Finish, so the action completes in the same frame it starts.
 */
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;
using PlayFab;
using PlayFab.AdminModels;
using PlayFab.ExtensionMyMessageBox;
using System;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{	
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Content Info properties.")]
	public class PVUEActionsAdminGetContentInfoProperties : FsmStateAction
	{
		//Action Properties
		[ActionSection("Request Properties")]
		
		[RequiredField]
		[UIHint(UIHint.Variable)]
		[Tooltip ("The Content Info. (NOTE: Should only be a stored Game Mode Info; will only use the first index)")]
		[ObjectType(typeof(WeltaLin.AdminModels.ContentInfo))]
		public FsmObject content;

		[ActionSection("Response Properties")]

		[Tooltip ("Key of the content. (Read Only)")]
		public FsmString key;
		
		[Tooltip ("Size of the content in bytes. (Read Only)")]
		public FsmInt size;

		[Tooltip ("Last modified time. (Read Only)")]
		public FsmString lastModified;

		[ActionSection("Miscellaneous Properties")]

		//Error
		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		//Debugging
		[Tooltip("Turn on the provide the debug info.")] 
		public bool log;
		
		//Events
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public PVUEActionsAdminGetContentInfoProperties()
		{	
		}
		public override void OnEnter ()
		{	
			// The content must be a WeltaLin ContentInfo. A null, or an object of another type,
			// fails when the wrapped contentInfo is read.
			WeltaLin.AdminModels.ContentInfo cInfo = content.Value as WeltaLin.AdminModels.ContentInfo;
			
			PlayFab.AdminModels.ContentInfo item = cInfo.contentInfo;
			key.Value = item.Key;
			// Size is narrowed with Convert.ToInt32, which throws OverflowException for a size
			// above int.MaxValue; a size such as 2048 passes through unchanged.
			size.Value = Convert.ToInt32(item.Size);
			// LastModified is stored as its ToString text, so its format follows the current
			// culture rather than a fixed pattern.
			lastModified.Value = item.LastModified.ToString();
			
			Finish ();
		}
	}
}
