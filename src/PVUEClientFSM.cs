/*
 * Defines three PlayMaker actions, each wrapping one PlayFab client call: listing the player's
 * segments, reading a player's tags and running a CloudScript function. Each OnEnter copies FSM
 * variables into a request, starts the asynchronous call and returns, so the state stays active
 * until a callback runs. On success the callback copies response fields into FSM variables and
 * calls Finish. On failure it logs the error, stores its code in error and fires errorEvent,
 * leaving the action unfinished. The actions share no state with each other.
 */
using PlayFab;
using PlayFab.ClientModels;
using PlayFab.Json;
using WeltaLin.ClientModels;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("List all segments that a player currently belongs to at this moment in time.")]
	public class PVUEActionsClientGetPlayerSegments : FsmStateAction
	{
		[ActionSection("Response Properties")]
		[UIHint(UIHint.Variable)]
		[Tooltip("Array of segments the requested player currently belongs to. (Read Only)")]
		[ArrayEditor(typeof(WeltaLin.ClientModels.GetSegmentResult), "", 0, 0, 65536)]
		public FsmArray segments;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			// No player ID is set on this request, so the call relies on the client's current
			// PlayFab session.
			GetPlayerSegmentsRequest request = new GetPlayerSegmentsRequest();

			PlayFabClientAPI.GetPlayerSegments(request,
				result =>
				{
					// Each segment result is wrapped in a new ScriptableObject because segments is
					// typed to the wrapper class; position x matches position x in
					// result.Segments.
					WeltaLin.ClientModels.GetSegmentResult[] multipleSegmentResults = new WeltaLin.ClientModels.GetSegmentResult[result.Segments.Count];
					for (int x = 0; x < result.Segments.Count; x++)
					{
						multipleSegmentResults[x] = ScriptableObject.CreateInstance<WeltaLin.ClientModels.GetSegmentResult>();
						multipleSegmentResults[x].getSegmentResult = result.Segments[x];
					}
					segments.Values = multipleSegmentResults;
					if (log)
					{
						Debug.Log("PVUELog - Getting Player Segments was successful (Client)!");
					}

					Finish();
				},
				errorCall =>
				{
					Debug.Log("PVUELog - There was an error Getting Player Segments (Client)! The error is: '" + errorCall.Error + "'!");
					// error gets the name of the PlayFab error code through ToString, not a
					// readable message, so FSM logic can compare it against code names.
					error.Value = errorCall.Error.ToString();
					Fsm.Event(errorEvent);
				}
			);
		}
	}

	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Consume uses of a consumable item. When all uses are consumed, it will be removed from the player's inventory.")]
	public class PVUEActionsClientGetPlayerTags : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Get all tags with a given Namespace (optional) from a player profile.")]
		public FsmString playfabID;

		[Tooltip("Optional namespace to filter results by.")]
		public FsmString nameSpace;

		[ActionSection("Response Properties")]
		[Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString thePlayfabID;

		[Tooltip("Canonical tags (including namespace and tag's name) for the requested user.")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray tags;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			// Both FSM strings are copied into the request as they stand; any filtering by
			// namespace happens on the service side, not here.
			GetPlayerTagsRequest request = new GetPlayerTagsRequest
			{
				PlayFabId = playfabID.Value,
				Namespace = nameSpace.Value,
			};

			PlayFabClientAPI.GetPlayerTags(request,
				result =>
				{
					// thePlayfabID echoes the ID the service answered for, and the returned tag
					// list is copied into a plain array so it fits the FsmArray.
					thePlayfabID.Value = result.PlayFabId;
					tags.Values = result.Tags.ToArray();
					if (log)
					{
						Debug.Log("PVUELog - Getting Player Tags was successful (Client)!");
					}

					Finish();
				},
				errorCall =>
				{
					Debug.Log("PVUELog - There was an error Getting Player Tags (Client)! The error is: '" + errorCall.Error + "'!");
					error.Value = errorCall.Error.ToString();
					Fsm.Event(errorEvent);
				}
			);
		}
	}

	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Executes a CloudScript function, with the 'currentPlayerId' set to the PlayFab ID of the authenticated player.")]
	public class PVUEActionsClientExecuteCloudScript : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("The name of the CloudScript function to execute.")]
		public FsmString functionName;

		[Tooltip("Object that is passed in to the function as the first argument.")]
		public FsmObject functionParameter;

		[Tooltip("Option for which revision of the CloudScript to execute. 'Latest' executes the most recently created revision, 'Live' executes the current live, published revision, and 'Specific' executes the specified revision. The default value is 'Specific', if the SpeificRevision parameter is specified, otherwise it is 'Live'.")]
		[ObjectType(typeof(CloudScriptRevisionOption))]
		public FsmEnum revisionSelection;

		[Tooltip("The specivic revision to execute, when RevisionSelection is set to 'Specific'.")]
		public FsmInt specificRevision;

		[Tooltip("Generate a 'player_executed_cloudscript' PlayStream event containing the results of the function execution and other contextual information. This event will show up in the PlayStream debugger console for the player in Game Manager.")]
		public bool generatePlayStream;

		[ActionSection("Response Properties")]
		[Tooltip("The name of the function that executed.")]
		public FsmString functionNameResponse;

		[Tooltip("The revision of the CloudScript that executed.")]
		public FsmInt revision;

		[Tooltip("The object returned in string form from the CloudScript function, if any.")]
		public FsmString functionResult;

		[Tooltip("Entries logged during the function execution. These include both entries logged in the function code using log.info() and log.error() and error entries for API and HTTP request failures. 'Debug', 'Info', or 'Error'")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray logsLevels;

		[Tooltip("Entries logged during the function execution. These include both entries logged in the function code using log.info() and log.error() and error entries for API and HTTP request failures. The log message.")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray logsMessages;

		[Tooltip("Entries logged during the function execution. These include both entries logged in the function code using log.info() and log.error() and error entries for API and HTTP request failures. Optional object accompanying the message as contextual information.")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray logsData;

		[Tooltip("The time it takes to execute.")]
		public FsmFloat executionTimeSecs;

		[Tooltip("The memory used during execution.")]
		public FsmInt memoryConsumedBytes;

		[Tooltip("Number of PlayFab API requests issued by the CloudScript function.")]
		public FsmInt apiRequestsIssued;

		[Tooltip("Number of external HTTP requests issued by the CloudScript function.")]
		public FsmInt httpRequestsIssued;

		[Tooltip("Point during the execution of the script at which the error occurred, if any.")]
		public FsmString errorStackTrace;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		/// <summary>
		/// Both branches below build the same request and handle the result the same way. They
		/// differ only in whether FunctionParameter is set and in the error log, where the second
		/// branch also prints ErrorDetails. The revision option is read by parsing the name of the
		/// enum held in revisionSelection.
		/// </summary>
		public override void OnEnter()
		{
			//Get the selected revision option
			CloudScriptRevisionOption revOption = (CloudScriptRevisionOption)Enum.Parse(revisionSelection.Value.GetType(), revisionSelection.Value.ToString());
			//If we have a functionParameter, then send it our request
			if (functionParameter.Value != null)
			{
				//Check if our revision is 'Latest' or 'Live'
				if (revOption == CloudScriptRevisionOption.Latest || revOption == CloudScriptRevisionOption.Live)
				{
					//Force Specific to be 0, so that Latest/Live always work regardless of any pre-set values
					specificRevision.Value = 0;
				}
				// Example: with revisionSelection on Live and specificRevision holding 5, the FSM
				// variable itself is rewritten to 0 before it is copied here, so the request
				// carries Live with revision 0. With Specific, 5 is sent as entered.
				ExecuteCloudScriptRequest request = new ExecuteCloudScriptRequest()
				{
					FunctionName = functionName.Value,
					FunctionParameter = functionParameter.Value,
					RevisionSelection = revOption,
					SpecificRevision = specificRevision.Value,
					GeneratePlayStreamEvent = generatePlayStream
				};

				PlayFabClientAPI.ExecuteCloudScript(request,
					result =>
					{
						// Fields are copied one after another, so if any step throws, the callback
						// stops there and Finish is not reached.
						functionNameResponse.Value = result.FunctionName;
						revision.Value = result.Revision;
						// FunctionResult is serialized to JSON text, so an object returned by the
						// function reaches the FSM as a string such as {"a":1}.
						functionResult.Value = JsonWrapper.SerializeObject(result.FunctionResult);
						// Three parallel arrays are sized from Logs.Count and filled by index, so
						// entry x of logsLevels, logsMessages and logsData describes the same log
						// entry; logsData receives the raw Data objects rather than strings.
						logsLevels.Values = new string[result.Logs.Count];
						logsMessages.Values = new string[result.Logs.Count];
						logsData.Values = new object[result.Logs.Count];
						for (int x = 0; x < result.Logs.Count; x++)
						{
							logsLevels.Values[x] = result.Logs[x].Level;
							logsMessages.Values[x] = result.Logs[x].Message;
							logsData.Values[x] = result.Logs[x].Data;
						}
						// The execution time is narrowed to float and the memory count to int;
						// Convert.ToInt32 throws OverflowException for a count above int.MaxValue.
						executionTimeSecs.Value = Convert.ToSingle(result.ExecutionTimeSeconds);
						memoryConsumedBytes.Value = Convert.ToInt32(result.MemoryConsumedBytes);
						apiRequestsIssued.Value = result.APIRequestsIssued;
						httpRequestsIssued.Value = result.HttpRequestsIssued;
						// errorStackTrace is written only when the script reported an error, so
						// after a clean run it keeps any earlier value. A script-side error still
						// travels the success path and reaches Finish.
						if (result.Error != null) { errorStackTrace.Value = result.Error.StackTrace; }
						if (log)
						{
							Debug.Log("PVUELog - Executing Cloud Script was successful!");
						}

						Finish();
					},
					errorCall =>
					{
						Debug.Log("PVUELog - There was an error Executing Cloud Script! The error is: '" + errorCall.Error + "'!");
						error.Value = errorCall.Error.ToString();
						Fsm.Event(errorEvent);
					}
				);
			}
			//If we do NOT have a functionParameter, ignore adding it to our request
			else
			{
				//Check if our revision is 'Latest' or 'Live'
				if (revOption == CloudScriptRevisionOption.Latest || revOption == CloudScriptRevisionOption.Live)
				{
					//Force Specific to be 0, so that Latest/Live always work regardless of any pre-set values
					specificRevision.Value = 0;
				}
				// Same request as in the other branch, except that FunctionParameter is not set
				// and keeps its default.
				ExecuteCloudScriptRequest request = new ExecuteCloudScriptRequest()
				{
					FunctionName = functionName.Value,
					RevisionSelection = revOption,
					SpecificRevision = specificRevision.Value,
					GeneratePlayStreamEvent = generatePlayStream
				};

				PlayFabClientAPI.ExecuteCloudScript(request,
					result =>
					{
						functionNameResponse.Value = result.FunctionName;
						revision.Value = result.Revision;
						functionResult.Value = JsonWrapper.SerializeObject(result.FunctionResult);
						logsLevels.Values = new string[result.Logs.Count];
						logsMessages.Values = new string[result.Logs.Count];
						logsData.Values = new object[result.Logs.Count];
						for (int x = 0; x < result.Logs.Count; x++)
						{
							logsLevels.Values[x] = result.Logs[x].Level;
							logsMessages.Values[x] = result.Logs[x].Message;
							logsData.Values[x] = result.Logs[x].Data;
						}
						executionTimeSecs.Value = Convert.ToSingle(result.ExecutionTimeSeconds);
						memoryConsumedBytes.Value = Convert.ToInt32(result.MemoryConsumedBytes);
						apiRequestsIssued.Value = result.APIRequestsIssued;
						httpRequestsIssued.Value = result.HttpRequestsIssued;
						if (result.Error != null) { errorStackTrace.Value = result.Error.StackTrace; }
						if (log)
						{
							Debug.Log("PVUELog - Executing Cloud Script was successful!");
						}

						Finish();
					},
					errorCall =>
					{
						// This log line adds ErrorDetails to the code, but the FSM still receives
						// only the code name.
						Debug.Log("PVUELog - There was an error Executing Cloud Script! The error is: '" + errorCall.Error + "'! The detail about the error is " + errorCall.ErrorDetails + "!");
						error.Value = errorCall.Error.ToString();
						Fsm.Event(errorEvent);
					}
				);
			}
		}
	}
}
