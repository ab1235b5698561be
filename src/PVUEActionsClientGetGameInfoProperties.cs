/*
 * Copies the fields of one game server record, held in a PlayMaker object variable as a wrapper,
 * into separate PlayMaker variables. OnEnter unwraps the PlayFab GameInfo, converts the region
 * back into the Region enum by name, turns the player limit and running time into int, turns the
 * server state into its ToString text, copies the player list into a string array and then calls
 * Finish. None of these reads are guarded, so the wrapper, its inner record and its player list
 * must all be present.
 */
using System;

using UnityEngine;

using PlayFab.ClientModels;
using WeltaLin.ClientModels;

using GameInfo = WeltaLin.ClientModels.GameInfo;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Action to read a Game Info's properties.
    /// </summary>
    [ActionCategory( "P-VUE (PlayFab Visual Unity Extensions) - Connected API" )]
    [Tooltip( "Retrieves the Game Info for games being played." )]

    public class PVUEActionsClientGetGameInfoProperties : FsmStateAction
    {
        #region Actions Variables
        /// <summary>
        /// Request Properties
        /// </summary>

        // Actions Variables
        [ActionSection( "Request Properties" )]

        [RequiredField]
        [Tooltip( "Game being played." )]
        [ObjectType( typeof( GameInfo ) ), UIHint( UIHint.Variable )]
        public FsmObject game;


        [Tooltip( "The index of the item requested from the Cart Items." )]
        public FsmInt index;


        /// <summary>
        /// Response Properties
        /// </summary>

        [ActionSection( "Response Properties" )]

        [Tooltip( "Region to check for game instances. (Read Only)" )]
        [ObjectType( typeof( Region ) )]
        public FsmEnum region;


        [Tooltip( "Unique lobby identifier for this game server. (Read Only)" )]
        public FsmString lobbyID;


        [Tooltip( "Version of build to match against." )]
        public FsmString buildVersion;


        [Tooltip( "Game mode to look for (optional)." )]
        public FsmString gameMode;


        [Tooltip( "Statistic name to find statistic-based matches (optional)." )]
        public FsmString statisticName;


        [Tooltip( "Maximum players this server can support. (Read Only)" )]
        public FsmInt maxPlayers;


        [Tooltip( "Array of strings of current player names on this server (note that these are PlayFab usernames, as opposed to title display names). (Read Only)" )]
        [ArrayEditor( VariableType.String )]
        public FsmArray playerUserIDs;


        /// <summary>
        /// Stored as an int, so a running time above 2147483647 seconds would make the conversion
        /// in OnEnter throw OverflowException.
        /// </summary>
        [Tooltip( "Duration in seconds this server has been running. (Read Only)" )]
        public FsmInt runtime;


        /// <summary>
        /// Holds the ToString text of GameServerStateEnum, which for an enum is the member name
        /// rather than its number.
        /// </summary>
        [Tooltip( "Game specific string denoting server configuration. (Read Only)" )]
        public FsmString gameServerState;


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
        /// Precondition: game must hold a WeltaLin GameInfo wrapper with gameInfo set; otherwise
        /// the as cast gives null and the next line throws NullReferenceException before any output
        /// is written.
        /// </summary>
        public override void OnEnter()
        {
            // Get the Game Info
            GameInfo jrGame = game.Value as GameInfo;
            PlayFab.ClientModels.GameInfo gameInfo = jrGame.gameInfo;

            // Assign Region
            Region gameInfoRegion = ( Region ) System.Enum.Parse( gameInfo.Region.GetType(), gameInfo.Region.ToString() );
            // Region is rebuilt with Enum.Parse from the runtime type of the source value and its
            // name, which yields that same type, and then boxed as Enum because that is what
            // FsmEnum.Value holds; the Region cast throws InvalidCastException if the source type
            // is a different enum.
            region.Value = gameInfoRegion as Enum; 

            // Assign Lobby ID
            lobbyID.Value = gameInfo.LobbyID;

            // Assign Build Version
            buildVersion.Value = gameInfo.BuildVersion;

            // Assign Game Mode
            gameMode.Value = gameInfo.GameMode;

            // Assign Statistic Name and Max Players
            statisticName.Value = gameInfo.StatisticName;
            // Convert.ToInt32 accepts the value whatever its numeric type; a value beyond the int
            // range throws OverflowException, and a null reaching the object overload gives 0. For
            // example, 8 players stay 8.
            maxPlayers.Value = Convert.ToInt32( gameInfo.MaxPlayers );

            // Assign Runtime
            runtime.Value = Convert.ToInt32( gameInfo.RunTime );

            // Assign Game Server State
            gameServerState.Value = gameInfo.GameServerStateEnum.ToString();

            // Assign Player User IDs
            playerUserIDs.Values = gameInfo.PlayerUserIds.ToArray();


            // End action
            Finish();
        }
    }
}
