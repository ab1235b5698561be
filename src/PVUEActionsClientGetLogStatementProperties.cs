using UnityEngine;
using PlayFab.ClientModels;
using WeltaLin.ClientModels;

using LogStatement = WeltaLin.ClientModels.LogStatement;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Log action to use Log Statement's Properties.
    /// </summary>
    [ActionCategory( "P-VUE (PlayFab Visual Unity Extensions) - Connected API" )]
    [Tooltip( "Retrieves the Log statement." )]

    public class PVUEActionsClientGetLogStatementProperties : FsmStateAction
    {
        #region Actions Variables
        /// <summary>
        /// Request Properties
        /// </summary>

        // Actions Variables
        [ActionSection( "Request Properties" )]

        [RequiredField]
        [Tooltip( "The log statement." )]
        [ObjectType( typeof( LogStatement ) ), UIHint( UIHint.Variable )]
        public FsmObject logStatement;


        /// <summary>
        /// Response Properties
        /// </summary>

        [ActionSection( "Response Properties" )]

        [Tooltip( "'Debug', 'Info', or 'Error'" )]
        public FsmString level;


        public FsmString message;


        [Tooltip( "Optional object accompanying the message as contextual information." )]
        public FsmObject data;


        /// <summary>
        /// Miscellaneous Properties
        /// </summary>

        [ActionSection( "Miscellaneous Properties" )]

        [Tooltip( "Gets the error string fired." )]
        public FsmString error;


        [Tooltip( "Turn on the provide the debug info." )]
        public bool log;


        [Tooltip( "Fire this event when a Login error is received." )]
        public FsmEvent errorEvent;
        #endregion


        /// <summary>
        /// An empty or wrongly typed logStatement throws when the wrapped statement is read.
        /// </summary>
        public override void OnEnter()
        {
            // Get the Log Statement
            LogStatement jrLogStatement = logStatement.Value as LogStatement;
            PlayFab.ClientModels.LogStatement playfabLogStatement = jrLogStatement.logStatement;

            // Copied as sent, with no check that it is one of the three listed levels.
            level.Value = playfabLogStatement.Level;
            message.Value = playfabLogStatement.Message;
            // Data holds a value only where it is a UnityEngine.Object; any other payload gives null.
            data.Value = playfabLogStatement.Data as Object;

            // End action
            Finish();
        }
    }
}
