/*
 * Reads one LogStatement wrapper from a PlayMaker array by its position and copies the level,
 * message and data of the PlayFab log statement inside it into FSM variables. OnEnter does all the
 * work in one pass. It indexes into the array, unwraps the PlayFab model, copies its fields, keeps
 * the wrapper itself in storeLogStatement, and then finishes the action on the same frame without
 * sending any event.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using WeltaLin.ClientModels;
using System;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Log Statement properties using given index.")]
    public class PVUEActionsClientGetLogStatementPropertiesFromIndex : FsmStateAction
    {
        //==================================================
        //Request Properties
        //==================================================
        [ActionSection("Request Properties")]
        [RequiredField()]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(LogStatement))]
        [Tooltip("The log statements.")]
        public FsmArray logStatements;

        [Tooltip("The index of the item requested from the Payment Options.")]
        public FsmInt index;
        //==================================================
        //Response Properties
        //==================================================
        [ActionSection("Response Properties")]
        [Tooltip("'Debug', 'Info', or 'Error'")]
        public FsmString level;
        public FsmString message;

        [Tooltip("Optional object accompanying the message as contextual information.")]
        public FsmObject data;

        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(LogStatement))]
        [Tooltip("Store the current Log Statement Info.")]
        public FsmObject storeLogStatement;
        //==================================================
        //Miscellaneous Properties
        //==================================================
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;


        public override void OnEnter()
        {
            // index.Value is zero-based and must lie inside the array, or this lookup throws. If
            // the entry is not a LogStatement, the cast gives null and the next line throws when
            // it reads logStatement.
            LogStatement storeLog = logStatements.Values[index.Value] as LogStatement;
            PlayFab.ClientModels.LogStatement storedStatement = storeLog.logStatement;

            level.Value = storedStatement.Level;
            message.Value = storedStatement.Message;
            // Data holds a value only where it is a UnityEngine.Object; any other payload gives null.
            data.Value = storedStatement.Data as UnityEngine.Object;

            // Storing the wrapper rather than the PlayFab object lets this one entry be passed on
            // through an FsmObject variable typed as LogStatement, without the array and index.
            storeLogStatement.Value = storeLog;

            Finish();
        }
    }
}
