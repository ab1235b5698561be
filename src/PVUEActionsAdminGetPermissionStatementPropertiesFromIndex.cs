/*
 * Picks the permission-statement wrapper at a given index of an FsmArray and copies its PlayFab
 * statement's action, comment, principal and resource into string outputs. The effect is converted
 * by name into the EffectType held by the FsmEnum output, and the API conditions are handed on
 * inside a fresh wrapper. The chosen wrapper is also stored in an FsmObject, whose type matches
 * what the single-statement action reads. OnEnter then logs if asked and calls Finish.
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
    [Tooltip("Retrieves the Permission Statement properties using the given index.")]
	public class PVUEActionsAdminGetPermissionStatementPropertiesFromIndex : FsmStateAction
	{
		//Action Properties
		[ActionSection("Request Properties")]
		
		[RequiredField]
		[UIHint(UIHint.Variable)]
		[Tooltip ("Array of Permission Statements.")]
		[ArrayEditor(typeof(WeltaLin.AdminModels.PermissionStatement))]
		public FsmArray statements;

		[Tooltip("The index of the value in the array.")]
		public FsmInt index;

		[ActionSection("Response Properties")]

		[RequiredField]
		[Tooltip ("The action this statement effects. The only supported action is 'Execute'. (Read Only)")]
		public FsmString action;

		[UIHint(UIHint.Variable)]
		[Tooltip ("Available Steam information (if the user and PlayFab friend are also connected in Steam). What stage of game ownership the user is listed as being in, from Steam. (Read Only)")]
		[ObjectType(typeof(WeltaLin.AdminModels.ApiCondition))]
		public FsmObject apiConditions;
		
		[Tooltip ("A comment about the statement. Intended solely for bookkeeping and debugging. (Read Only)")]
		public FsmString comment;

		[RequiredField]
		[Tooltip ("The effect this statement will have. It could be either Allow or Deny. (Read Only)")]
		[ObjectType(typeof(EffectType))]
		public FsmEnum effect;

		[RequiredField]
		[Tooltip ("The principal this statement will effect. The only supported principal is '*'. (Read Only)")]
		public FsmString principal;

		[RequiredField]
		[Tooltip ("The resource this statements effects. The only supported resources look like 'pfrn:api--*' for all apis, or 'pfrn:api--/Client/ConfirmPurchase' for specific apis. (Read Only)")]
		public FsmString resource;


		[UIHint(UIHint.Variable)]
		[Tooltip("Store the current Permission Statement.")]
		[ObjectType(typeof(WeltaLin.AdminModels.PermissionStatement))]
		public FsmObject storeStatement;

		[ActionSection("Miscellaneous Properties")]
		
		//Debugging
		[Tooltip("Turn on the provide the debug info.")] 
		public bool log;


		public PVUEActionsAdminGetPermissionStatementPropertiesFromIndex()
		{	
		}
		public override void OnEnter ()
		{	
			// An index outside the array throws, and an element that isn't a statement wrapper
			// leaves s null, so the next line throws.
			WeltaLin.AdminModels.PermissionStatement s = statements.Values[index.Value] as WeltaLin.AdminModels.PermissionStatement;
			PlayFab.AdminModels.PermissionStatement item = s.permissionStatement;
			
			action.Value = item.Action;
			
			// A new wrapper is built on each entry around the statement's ApiConditions reference,
			// so the output object changes identity every run, and null conditions give a wrapper
			// around null.
			WeltaLin.AdminModels.ApiCondition apiCond = new WeltaLin.AdminModels.ApiCondition();
			apiCond.apiCondition = item.ApiConditions;
			apiConditions.Value = apiCond;
			
			comment.Value = item.Comment;
			
			// Effect goes through its name: Enum.Parse reads it against Effect's own runtime type
			// and the result is unboxed as EffectType; for example, Deny gives "Deny" and then the
			// Deny member.
			EffectType effectType = (EffectType)Enum.Parse(item.Effect.GetType(), item.Effect.ToString());
			effect.Value = effectType;
			
			principal.Value = item.Principal;
			
			resource.Value = item.Resource;
			// The wrapper is stored after all other outputs, so if an earlier step throws,
			// storeStatement keeps its previous value.
			storeStatement.Value = s;	
			
			// The log line is written only when every step above has completed.
			if(log)
			{
				Debug.Log("PVUELog - Getting Permission Statement Properties was successful! (Admin)");
			}
			
			Finish();
		}
	}
}
