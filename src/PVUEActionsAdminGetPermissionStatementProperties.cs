/*
 * Unwraps one PlayFab permission statement from an FsmObject and copies its action, comment,
 * principal and resource into string outputs. The effect is converted by name into the EffectType
 * held by the FsmEnum output, and the API conditions are handed on inside a fresh wrapper object.
 * After an optional success log, OnEnter calls Finish.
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
    [Tooltip("Retrieves the Permission Statement properties.")]
	public class PVUEActionsAdminGetPermissionStatementProperties : FsmStateAction
	{
		//Action Properties
		[ActionSection("Request Properties")]
		
		[RequiredField]
		[UIHint(UIHint.Variable)]
		[Tooltip ("The Permission Statement.")]
		[ObjectType(typeof(WeltaLin.AdminModels.PermissionStatement))]
		public FsmObject statement;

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

		[ActionSection("Miscellaneous Properties")]
		
		//Debugging
		[Tooltip("Turn on the provide the debug info.")] 
		public bool log;
		
		public PVUEActionsAdminGetPermissionStatementProperties()
		{	
		}
		public override void OnEnter ()
		{	
			// The statement must be a WeltaLin PermissionStatement. Otherwise the next line
			// throws.
			WeltaLin.AdminModels.PermissionStatement s = statement.Value as WeltaLin.AdminModels.PermissionStatement;
			PlayFab.AdminModels.PermissionStatement item = s.permissionStatement;
			
			// Null strings from the statement are passed through unchanged to the outputs.
			action.Value = item.Action;
			
			// A new ApiCondition wrapper is made on every entry and holds the statement's own
			// ApiConditions reference. The output object therefore differs on each run even for
			// the same statement, and a null conditions value gives a wrapper around null.
			WeltaLin.AdminModels.ApiCondition apiCond = new WeltaLin.AdminModels.ApiCondition();
			apiCond.apiCondition = item.ApiConditions;
			apiConditions.Value = apiCond;
			
			comment.Value = item.Comment;
			
			// Effect is turned into its member name and parsed back against its own runtime type,
			// then unboxed as EffectType for the FsmEnum; for example, Allow becomes the text
			// "Allow" and then the Allow member.
			EffectType effectType = (EffectType)Enum.Parse(item.Effect.GetType(), item.Effect.ToString());
			effect.Value = effectType;
			
			principal.Value = item.Principal;
			
			resource.Value = item.Resource;
			
			// The success log is written only after every output has been set, so it never appears
			// when an earlier step throws.
			if(log)
			{
				Debug.Log("PVUELog - Getting Permission Statement Properties was successful! (Admin)");
			}
			
			Finish();
		}
	}
}
