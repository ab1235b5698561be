/*
 * Runs a CloudScript function on the PlayFab server for the player in playfabID and copies the
 * fields of the response into FSM variables. OnEnter picks one of two branches depending on
 * whether functionParameter holds an object; both build the same request except that only the
 * first sets FunctionParameter, and both handle the result the same way. The call is asynchronous,
 * so outputs are filled and Finish is called only in the success callback. A PlayFab error fills
 * error, is always logged and sends errorEvent, while an error reported inside the result
 * (result.Error) still goes through the success path, which copies its stack trace.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using PlayFab;
using PlayFab.ServerModels;
using PlayFab.Json;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Executes a CloudScript function, with the 'currentPlayerId' set to the PlayFab ID of the authenticated player.")]
	public class PVUEActionsServerExecuteCloudScript : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField][Tooltip("The name of the CloudScript function to execute.")]
		public FsmString functionName;
		[Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString playfabID; //the player on whom the script is executed
		[Tooltip("Object that is passed in to the function as the first argument.")]
		public FsmObject functionParameter;
		[Tooltip("Option for which revision of the CloudScript to execute. 'Latest' executes the most recently created revision, 'Live' executes the current live, published revision, and 'Specific' executes the specified revision. The default value is 'Specific', if the SpeificRevision parameter is specified, otherwise it is 'Live'.")]
		public CloudScriptRevisionOption revisionSelection;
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
		[ArrayEditor(VariableType.String)]
		public FsmArray logsLevels;
		[Tooltip("Entries logged during the function execution. These include both entries logged in the function code using log.info() and log.error() and error entries for API and HTTP request failures. The log message.")]
		[ArrayEditor(VariableType.String)]
		public FsmArray logsMessages;
		[Tooltip("Entries logged during the function execution. These include both entries logged in the function code using log.info() and log.error() and error entries for API and HTTP request failures. Optional object accompanying the message as contextual information.")]
		[ArrayEditor(VariableType.String)]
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
		
		
		public override void OnEnter()
		{
			// Taken only when an object is assigned; an unset FsmObject falls to the else branch,
			// whose request leaves FunctionParameter unset.
			if(functionParameter.Value != null)
			{
				if(revisionSelection == CloudScriptRevisionOption.Latest || revisionSelection == CloudScriptRevisionOption.Live)
				{
					// This writes back into the FSM variable itself. After a Live run with
					// specificRevision set to 5, the variable reads 0, and it stays 0 on later
					// runs even if revisionSelection is switched to Specific.
					specificRevision.Value = 0;
				}
				
				ExecuteCloudScriptServerRequest pReq = new ExecuteCloudScriptServerRequest
				{
					PlayFabId = playfabID.Value,
					FunctionName = functionName.Value,
					FunctionParameter = functionParameter.Value,
					RevisionSelection = revisionSelection,
					SpecificRevision = specificRevision.Value,
					GeneratePlayStreamEvent = generatePlayStream
				};
				
				PlayFabServerAPI.ExecuteCloudScript(pReq, result => 
				{
					functionNameResponse.Value = result.FunctionName;
					revision.Value = result.Revision;
					// The function's return value is serialized to JSON text through PlayFab's
					// JsonWrapper, because an FsmString cannot hold the arbitrary object it
					// returns.
					functionResult.Value = PlayFab.Json.JsonWrapper.SerializeObject(result.FunctionResult);
					
					// The arrays are recreated at the log count on every success, so earlier
					// results are discarded; three log entries give three arrays of length three.
					logsLevels.Values = new string[result.Logs.Count];
					logsMessages.Values = new string[result.Logs.Count];
					logsData.Values = new object[result.Logs.Count];
					for(int i = 0; i < result.Logs.Count; i++)
					{
						logsLevels.Values[i] = result.Logs[i].Level;
						logsMessages.Values[i] = result.Logs[i].Message;
						logsData.Values[i] = result.Logs[i].Data;
					}
					
					// ExecutionTimeSeconds is narrowed to float, and Convert.ToInt32 throws an
					// OverflowException for a memory figure above int.MaxValue, which would stop
					// the callback before Finish.
					executionTimeSecs.Value = System.Convert.ToSingle(result.ExecutionTimeSeconds);
					memoryConsumedBytes.Value = System.Convert.ToInt32(result.MemoryConsumedBytes);
					apiRequestsIssued.Value = result.APIRequestsIssued;
					httpRequestsIssued.Value = result.HttpRequestsIssued;
					
					// When the script reported no error the stack trace variable is left
					// untouched, so it may still hold text from an earlier run.
					if(result.Error != null)
					{
						errorStackTrace.Value = result.Error.StackTrace;
					}
					
					if(log)
					{
						Debug.Log ("PVUELog - Executing Cloud Script was successful!");
					}
					
					Finish();
				}, (PlayFabError errorCall) => 
				{
					Debug.Log ("PVUELog - There was an error Executing Cloud Script! The error is: '" + errorCall.Error + "'!");
					
					error.Value = errorCall.Error.ToString();
					
					Fsm.Event(errorEvent);
				});
				
				// return ends OnEnter right after the request is sent; the callbacks run later,
				// when the response arrives.
				return;
			}
			else
			{
				if(revisionSelection == CloudScriptRevisionOption.Latest || revisionSelection == CloudScriptRevisionOption.Live)
				{
					specificRevision.Value = 0;
				}
				
				ExecuteCloudScriptServerRequest pReq = new ExecuteCloudScriptServerRequest
				{
					PlayFabId = playfabID.Value,
					FunctionName = functionName.Value,
					RevisionSelection = revisionSelection,
					SpecificRevision = specificRevision.Value,
					GeneratePlayStreamEvent = generatePlayStream
				};
				
				PlayFabServerAPI.ExecuteCloudScript(pReq, result => 
				{
					functionNameResponse.Value = result.FunctionName;
					revision.Value = result.Revision;
					functionResult.Value = PlayFab.Json.JsonWrapper.SerializeObject(result.FunctionResult);
					
					logsLevels.Values = new string[result.Logs.Count];
					logsMessages.Values = new string[result.Logs.Count];
					logsData.Values = new object[result.Logs.Count];
					for(int i = 0; i < result.Logs.Count; i++)
					{
						logsLevels.Values[i] = result.Logs[i].Level;
						logsMessages.Values[i] = result.Logs[i].Message;
						logsData.Values[i] = result.Logs[i].Data;
					}
					
					executionTimeSecs.Value = System.Convert.ToSingle(result.ExecutionTimeSeconds);
					memoryConsumedBytes.Value = System.Convert.ToInt32(result.MemoryConsumedBytes);
					apiRequestsIssued.Value = result.APIRequestsIssued;
					httpRequestsIssued.Value = result.HttpRequestsIssued;
					
					if(result.Error != null)
					{
						errorStackTrace.Value = result.Error.StackTrace;
					}
					
					if(log)
					{
						Debug.Log ("PVUELog - Executing Cloud Script was successful!");
					}
					
					Finish();
				}, (PlayFabError errorCall) => 
				{
					// This branch's error log also includes ErrorDetails, which the first branch's
					// error log leaves out.
					Debug.Log ("PVUELog - There was an error Executing Cloud Script! The error is: '" + errorCall.Error + "'! The detail about the error is " + errorCall.ErrorDetails + "!");
					
					error.Value = errorCall.Error.ToString();
					
					Fsm.Event(errorEvent);
				});
				
				return;
			}
		}
	}
}
