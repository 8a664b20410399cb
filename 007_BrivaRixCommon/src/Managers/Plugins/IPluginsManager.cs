using System.Collections.Generic;
using Slots.Common.Lobby.Model.Games;

namespace BrivaRix.Common.Managers.Plugins
{
    /// <summary>
    /// The plugins or slot machines manager.
    /// </summary>
    public interface IPluginsManager
    {
        /// <summary>
        /// Gets the list of games.
        /// </summary>
        List<GameSubType> Games { get; }

        /// <summary>
        /// Gets the root game.
        /// </summary>
        GameType RootGame { get; }

        /// <summary>
        /// Gets the machines that is featured.
        /// </summary>
        GameSubType GetFeaturedMachine();

        /// <summary>
        /// Gets the information about the game by identifier.
        /// </summary>
        GameSubType GetGameInfo(int gameSubTypeId);

        /// <summary>
        /// Gets the unlock level of Golden Room.
        /// </summary>
        int GetGoldenRoomLevel();

        /// <summary>
        /// Gets whether the game is available.
        /// </summary>
        /// <param name="gameInfo">The game, containing the <see cref="GameStatus"/> information.</param>
        bool IsAvaiable(GameSubType gameInfo);

        /// <summary>
        /// Checks whether the game is supported.
        /// </summary>
        bool IsGameSupported(int gameSubTypeId);

        /// <summary>
        /// Gets whether the game is Golden Room.
        /// </summary>
        bool IsGoldenRoomGame(int subGameId);

        /// <summary>
        /// Gets whether the game is locked.
        /// </summary>
        /// <param name="gameInfo">The game, containing the <see cref="GameStatus"/> information.</param>
        bool IsLocked(GameSubType gameInfo);

        /// <summary>
        /// Gets whether the game is locked.
        /// </summary>
        bool IsLocked(int gameSubTypeId);

        /// <summary>
        /// Gets whether the game is premium.
        /// </summary>
        bool IsPremium(int gameSubTypeId);

        /// <summary>
        /// Checks whether the game needs to be updated.
        /// </summary>
        bool NeedApplicationUpdate(GameSubType gameInfo);

        /// <summary>
        /// Stores the information about the games.
        /// </summary>
        /// <param name="getGamesInfoResponse">The object containing games information.</param>
        bool SetGamesInfo(GetGamesInfoResponse getGamesInfoResponse);

        /// <summary>
        /// Gets whether the game is able to show in contests.
        /// </summary>
        bool ShowInContests(int gameSubTypeId);
    }
}
