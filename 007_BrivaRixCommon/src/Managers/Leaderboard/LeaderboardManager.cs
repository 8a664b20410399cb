/*
 * Serves a ranked leaderboard from a polling cache: the constructor gives the cache a 30-minute
 * interval and the reload method, GetLeaderboardAsync reads through the cache, and Update forwards
 * game ticks only while the session is authenticated. Each reload fetches high scores from the
 * lobby service and turns them into display entries.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using BrivaRix.Common.Stages.Lobby.Friends;
using Evtero;
using NLog;
using Slots.Common;
using Slots.Common.Authentication.Flow;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Exceptions;
using Slots.Common.Lobby;
using Slots.Common.Lobby.Model;
using Slots.Common.Utils;

namespace BrivaRix.Common.Managers.Leaderboard
{
	public class LeaderboardManager
	{
		private static readonly Logger Log = LogManager.GetCurrentClassLogger();

		private readonly LobbyService _lobbyService;
		private readonly GameSession _gameSession;
		private readonly ISocialService _socialService;
		private readonly CacheWithPolling _leaderboardCache;
		private readonly TimeSpan _updateInterval = TimeSpan.FromMinutes(30);

		public LeaderboardManager(LobbyService lobbyService, ISocialService socialService, GameSession gameSession)
		{
			_socialService = socialService;
			_lobbyService = lobbyService;
			_gameSession = gameSession;
			_leaderboardCache = new CacheWithPolling(_updateInterval);
			_leaderboardCache.SetLoaderFunc<ScoreboardEntryData[]>(ReloadLeaderboardAsync);
		}

		public Task<ScoreboardEntryData[]> GetLeaderboardAsync()
		{
			return _leaderboardCache.GetItemsAsync<ScoreboardEntryData[]>();
		}

		public void Update(GameTime time)
		{
			// Ticks are withheld until the session is authenticated.
			if (_gameSession.AuthenticationState == AuthenticationState.Authenticated)
			{
				_leaderboardCache.HandleTick();
			}
		}

		private async Task<ScoreboardEntryData[]> ReloadLeaderboardAsync()
		{
			try
			{
				var highScores = await _lobbyService.GetHighScores().ConfigureAwait(false);
				// Sorting by level descending before Select makes Place a 1-based rank: levels 12,
				// 55, 40 give places 3, 1, 2. Equal levels keep server order and still get
				// distinct places.
				return
					highScores.OrderByDescending(t => t.level)
						.Select((x, i) => new ScoreboardEntryData(size =>
						{
							return _socialService.GetUserAvatarUri(x.userSnId, size.Width, size.Height);
						})
						{
							Name = x.firstName + " " + x.lastName,
							Level = x.level,
							Place = i + 1,
							Id = x.userSnId
						}).ToArray();
			}
			catch (AppException exc)
			{
				// Only AppException is logged; it is rethrown rather than swallowed, so no partial
				// result is returned.
				Log.ErrorException("ReloadLeaderboardAsync ", exc);
				throw;
			}
		}
	}
}
