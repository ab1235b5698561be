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
	/// Editor action that adds or overwrites random drop tables through the Admin API. A table
	/// whose TableId already exists is replaced; other tables are added.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
	[Tooltip("Updates the random drop table configuration for the title.")]
	public class PVUEActionsAdminUpdateRandomResultTables : FsmStateAction
	{
		// Adding PlayFab Admin API "UpdateRandomResultTables" Direct call for Playmaker.
		//
		// Testing Library Used: PlayFab Unity SDK 0.12.181110
		//
				
		#region sdk		
		[ActionSection("Request Properties")]
		[Tooltip("Which catalog is being updated? If null, update the current default catalog version.")]
		public FsmString catalogVersion;
		
		[Tooltip("Array of random result tables to make available (Note: specifying an existing TableId will result in overwriting that table, while any others will be added to the available set).")]
		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(WeltaLin.AdminModels.RandomResultTable), "", 0, 0, 65536)]
		public FsmArray tables;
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
			
		public PVUEActionsAdminUpdateRandomResultTables()
		{
		}
				
		/// <summary>
		/// tables must hold RandomResultTable wrapper objects. Only their inner SDK table is sent.
		/// </summary>
		public override void OnEnter()
		{
			WeltaLin.AdminModels.RandomResultTable[] jdaiRRT = tables.Values as WeltaLin.AdminModels.RandomResultTable[];
			//make RandomResultTable type array with length same as jdaiRRT
			PlayFab.AdminModels.RandomResultTable[] rrt = new PlayFab.AdminModels.RandomResultTable[jdaiRRT.Length];
			
			//assign jdaiRRT array value to rrt array for setting up as RandomResultTable type array
			for (int i = 0; i < rrt.Length; i++)
			{
				rrt[i] = new PlayFab.AdminModels.RandomResultTable();
				rrt[i] = jdaiRRT[i].randomResultTable;
			}
			
			// A null catalogVersion is allowed and targets the default catalog version.
			var request = new PlayFab.AdminModels.UpdateRandomResultTablesRequest
			{
				CatalogVersion = catalogVersion.Value, //optional
				Tables = new System.Collections.Generic.List<PlayFab.AdminModels.RandomResultTable>(rrt)
			};

			//Calling PlayFab API
			PlayFabAdminAPI.UpdateRandomResultTables(
				request,
				result => 
				{
					if(log) { UnityEngine.Debug.Log("PVUELog - Updating Random Result Tables was successful!"); }
					// Finish waits for the server reply, so later states can rely on the tables
					// being saved.
					Finish();
				},

				errorCall => 
				{   //error string debug
					UnityEngine.Debug.Log("PVUELog - There was an error Updating Random Result Tables! The error is: '" + errorCall.Error +"'!");
					// The error code is stored before errorEvent so the handling state can read
					// it.
					error.Value = errorCall.Error.ToString();
					//pass error string to FsmEvent end
					Fsm.Event(errorEvent);
				}
			);
		} //OnEnter end
	} //FsmStateAction end
} //Namespace end
