/*
 * Picks one game server record out of a PlayMaker array by position and copies its fields into
 * separate PlayMaker variables, as the single-record game action does. OnEnter reads the element
 * at index, unwraps the PlayFab GameInfo inside it, converts the region, counts and server state,
 * copies the player list, stores the chosen wrapper in storeGameInfo and then calls Finish.
 * Because nothing is guarded, the element, its inner record and its player list must be present
 * for every index used.
 */
using System;

using UnityEngine;

using PlayFab.ClientModels;
using WeltaLin.ClientModels;

using GameInfo = WeltaLin.ClientModels.GameInfo;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Action to read a Game Info's properties from an array.
    /// </summary>
    [ActionCategory( "P-VUE (PlayFab Visual Unity Extensions) - Connected API" )]
    [Tooltip( "Retrieves the Game Info properties using given index." )]

    public class PVUEActionsClientGetGameInfoPropertiesFromIndex : FsmStateAction
    {
        #region Actions Variables
        /// <summary>
        /// Request Properties
        /// </summary>

        // Actions Variables
        [ActionSection( "Request Properties" )]

        [RequiredField]
        [Tooltip( "Array of games found." )]
        [ArrayEditor( typeof( GameInfo ) ), UIHint( UIHint.Variable )]
        public FsmArray games;


        /// <summary>
        /// Zero-based position in games.Values; with 2 games, 0 and 1 are valid, while 2 or a
        /// negative value throws IndexOutOfRangeException in OnEnter.
        /// </summary>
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


        [Tooltip( "Duration in seconds this server has been running. (Read Only)" )]
        public FsmInt runtime;


        [Tooltip( "Game specific string denoting server configuration. (Read Only)" )]
        public FsmString gameServerState;


        /// <summary>
        /// Receives the wrapper object from the array itself, so later actions can reuse the chosen
        /// game without indexing the array again.
        /// </summary>
        [UIHint( UIHint.Variable )]
        [Tooltip( "Store the current Game Info." )]
        [ObjectType( typeof( GameInfo ) )]
        public FsmObject storeGameInfo;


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
        /// Precondition: the element at index must be a WeltaLin GameInfo wrapper whose gameInfo is
        /// set; any other element makes the as cast yield null, and reading gameInfo then throws
        /// NullReferenceException.
        /// </summary>
        public override void OnEnter()
        {
            // Get the Game Info
            GameInfo jrGame = games.Values[index.Value] as GameInfo;
            PlayFab.ClientModels.GameInfo gameInfo = jrGame.gameInfo;

            // Assign Region
            Region gameInfoRegion = ( Region ) System.Enum.Parse( gameInfo.Region.GetType(), gameInfo.Region.ToString() );
            // The region name is parsed back into the runtime type of the source value, cast to
            // Region and boxed as Enum for FsmEnum.Value; a source of some other enum type makes
            // the cast throw InvalidCastException.
            region.Value = gameInfoRegion as Enum;

            // Assign Lobby ID
            lobbyID.Value = gameInfo.LobbyID;

            // Assign Build Version
            buildVersion.Value = gameInfo.BuildVersion;

            // Assign Game Mode
            gameMode.Value = gameInfo.GameMode;

            // Assign Statistic Name and Max Players
            statisticName.Value = gameInfo.StatisticName;
            // A value outside the int range throws OverflowException here; the same holds for the
            // running time below, where for example 3600 seconds stay 3600.
            maxPlayers.Value = Convert.ToInt32( gameInfo.MaxPlayers );

            // Assign Runtime
            runtime.Value = Convert.ToInt32( gameInfo.RunTime );

            // Assign Game Server State
            gameServerState.Value = gameInfo.GameServerStateEnum.ToString();

            // Assign Player User IDs
            playerUserIDs.Values = gameInfo.PlayerUserIds.ToArray();

            // Written after every other output, so storeGameInfo always matches the values just
            // read.
            storeGameInfo.Value = jrGame;

            // End action
            Finish();
        }
    }
}
