/*
 * Picks the content wrapper at a given index of an FsmArray, copies the key, size and
 * last-modified time of its PlayFab content record into FSM outputs, and stores the wrapper itself
 * in an FsmObject. The stored object has the type that the single-object content action reads, so
 * a later state can reuse the chosen entry without the array or the index. OnEnter ends with
 * Finish.
 */
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;
using PlayFab;
using PlayFab.AdminModels;
using PlayFab.ExtensionMyMessageBox;
using System;
using System.Linq;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{	
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Content Info properties using given index.")]
	public class PVUEActionsAdminGetContentInfoPropertiesFromIndex : FsmStateAction
	{
		//Action Properties
		[ActionSection("Request Properties")]
		
		[RequiredField]
		[UIHint(UIHint.Variable)]
		[Tooltip ("Array of Content Info.")]
		[ArrayEditor(typeof(WeltaLin.AdminModels.ContentInfo))]
		public FsmArray contents;

		[Tooltip("The index of the item requested from the Game Mode Info.")]
		public FsmInt index;

		[ActionSection("Response Properties")]

		[Tooltip ("Key of the content. (Read Only)")]
		public FsmString key;
		
		[Tooltip ("Size of the content in bytes. (Read Only)")]
		public FsmInt size;

		[Tooltip ("Last modified time. (Read Only)")]
		public FsmString lastModified;

		[UIHint(UIHint.Variable)]
		[Tooltip("Store the current Content Info. Only the current index is stored in this array.")]
		[ObjectType(typeof(WeltaLin.AdminModels.ContentInfo))]
		public FsmObject storeContentInfo;

		[ActionSection("Miscellaneous Properties")]

		//Error
		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		//PlayFab Debug
		//Debugging
		[Tooltip("Turn on the provide the debug info.")] 
		public bool log;
		
		//Events
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public PVUEActionsAdminGetContentInfoPropertiesFromIndex()
		{	
		}
		public override void OnEnter ()
		{	
			// An index outside the array throws, and an element that isn't a content wrapper
			// leaves cInfo null, so the next line throws.
			WeltaLin.AdminModels.ContentInfo cInfo = contents.Values[index.Value] as WeltaLin.AdminModels.ContentInfo;
			
			PlayFab.AdminModels.ContentInfo item = cInfo.contentInfo;
			key.Value = item.Key;
			// Convert.ToInt32 throws OverflowException for a size above int.MaxValue.
			size.Value = Convert.ToInt32(item.Size);
			lastModified.Value = item.LastModified.ToString();

			// The wrapper is stored only after the outputs are set, so if an earlier step throws,
			// storeContentInfo keeps its previous value.
			storeContentInfo.Value = cInfo;		
			
			Finish ();
		}
	}
}
