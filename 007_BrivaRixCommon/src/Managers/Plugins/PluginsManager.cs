/*
 * Tracks the sub-games of the root game with id 1 and answers availability questions about them.
 * SetGamesInfo replaces the stored game only when its sub-game list differs, then rebuilds an
 * array that maps each gameSubTypeId to its list index, used by GetGameInfo and the id-based
 * checks. Lock state compares levelTypeId with the user's current level. Without session data at
 * construction, lookups need a SetGamesInfo call first.
 */
using System.Collections.Generic;
using System.Linq;
using BrivaRix.Common.FeaturesChecker;
using Plugin.Common;
using Slots.Common;
using Slots.Common.Lobby.Model.Games;

namespace BrivaRix.Common.Managers.Plugins
{
	public class PluginsManager : IPluginsManager
	{
		private readonly GameSession _session;
		private readonly IPluginFactory _factory;
		private readonly EventAggregator _eventAggregator;
		private readonly FeaturesChecker.FeaturesChecker _featuresChecker;
		/// <summary>
		/// Indexed by gameSubTypeId; holds the position in subGames, or -1 for ids with no game.
		/// </summary>
		private int[] _gamesSubTypesMap;
		private GameType _gameInfo;

		public List<GameSubType> Games { get { return _gameInfo.subGames; } }
		public GameType RootGame { get { return _gameInfo; } }

		public PluginsManager(GameSession session, PluginFactory factory, EventAggregator eventAggregator, FeaturesChecker.FeaturesChecker featuresChecker)
		{
			_session = session;
			_factory = factory;
			_eventAggregator = eventAggregator;
			_featuresChecker = featuresChecker;

			if (_session.GamesInfo != null)
			{
				SetGamesInfo(_session.GamesInfo);
			}
		}

		/// <summary>
		/// Returns true when the info was new or changed. First throws if the response has no game
		/// with id 1. Sub-games are compared in order, so the same games reordered count as a
		/// change.
		/// </summary>
		public bool SetGamesInfo(GetGamesInfoResponse getGamesInfoResponse)
		{
			var newInfo = getGamesInfoResponse.games.First(g => g.id == 1);

			GameType oldinfo = _gameInfo;
			var result = false;
			if (oldinfo != null)
			{
				if (oldinfo.subGames.Count != newInfo.subGames.Count)
				{
					result = true;
				}
				else
				{
					var len = _gameInfo.subGames.Count;
					for (var i = 0; i < len; i++)
					{
						var o = oldinfo.subGames[i];
						var n = newInfo.subGames[i];
						if (!GameSubType.Equals(o, n))
						{
							result = true;
							break;
						}
					}
				}
			}
			else
			{
				result = true;
			}

			if (result)
			{
				_gameInfo = newInfo;
				BuildGameSubTypeMap();
			}

			return result;
		}

		public GameSubType GetFeaturedMachine()
		{
			return Games.Where(n => n.featureGame && !n.upcomming).OrderByDescending(n => n.levelTypeId).ToList().FirstOrDefault();
		}

		private void BuildGameSubTypeMap()
		{
			var max = _gameInfo.subGames.Select(info => info.gameSubTypeId).Max();
			_gamesSubTypesMap = new int[max + 1];
			// Stopping before max is harmless, since the max id belongs to some sub-game and the
			// next loop fills that slot. For ids 3 and 7 the array has length 8, slot 3 holds 0,
			// slot 7 holds 1, the rest -1. A repeated id keeps the later index.
			for (var i = 0; i < max; i++)
			{
				_gamesSubTypesMap[i] = -1;
			}
			for (var i = 0; i < _gameInfo.subGames.Count; i++)
			{
				var gameInfo = _gameInfo.subGames[i];
				_gamesSubTypesMap[gameInfo.gameSubTypeId] = i;
			}
		}

		public bool NeedApplicationUpdate(GameSubType gameInfo)
		{
			return IsAvaiable(gameInfo) && !_factory.IsSlotSupported(gameInfo);
		}

		public bool IsAvaiable(GameSubType gameInfo)
		{
			if (IsLocked(gameInfo))
			{
				return false;
			}

			if (gameInfo.upcomming)
			{
				return false;
			}

			if (gameInfo.maintenanceMode)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Returns 0 when the feature is off or no golden games exist, otherwise the lowest
		/// levelTypeId among them.
		/// </summary>
		public int GetGoldenRoomLevel()
		{
			if (!_featuresChecker.IsEnabled(FeatureType.GoldenRoom))
			{
				return 0;
			}
			var goldenRoomMachines = Games.Where(g => g.roomType == RoomType.Gold).ToArray();

			if (!goldenRoomMachines.Any())
			{
				return 0;
			}
			return goldenRoomMachines.Min(g => g.levelTypeId);
		}

		public bool IsLocked(int gameSubTypeId)
		{
			var info = GetGameInfo(gameSubTypeId);
			if (info == null)
			{
				// Unknown ids count as locked.
				return true;
			}

			return IsLocked(info);
		}

		public bool IsLocked(GameSubType gameInfo)
		{
			// Recomputed on each call from the live user level: at level 10 a game with
			// levelTypeId 10 is open and 11 is locked.
			return gameInfo.levelTypeId > _session.UserLevel.level;
		}

		public bool IsPremium(int gameSubTypeId)
		{
			return gameSubTypeId == 54 || gameSubTypeId == 65;
		}

		private int GetGameIndexBySubType(int gameSubTypeId)
		{
			// Ids above the largest known one fall outside the array and map to -1 instead of
			// throwing.
			if (gameSubTypeId >= _gamesSubTypesMap.Length)
			{
				return -1;
			}

			return _gamesSubTypesMap[gameSubTypeId];
		}

		public bool IsGameSupported(int gameSubTypeId)
		{
			var info = GetGameInfo(gameSubTypeId);
			return info != null && _factory.IsSlotSupported(info);
		}

		public bool ShowInContests(int gameSubTypeId)
		{
			var info = GetGameInfo(gameSubTypeId);
			// Unlike IsAvaiable, this ignores the lock, so locked games can still be listed.
			return info != null && !info.upcomming && !info.maintenanceMode && _factory.IsSlotSupported(info);
		}

		public GameSubType GetGameInfo(int gameSubTypeId)
		{
			var index = GetGameIndexBySubType(gameSubTypeId);
			if (index < 0)
			{
				return null;
			}
			return _gameInfo.subGames[index];
		}

		public bool IsGoldenRoomGame(int subGameId)
		{
			if (!_featuresChecker.IsEnabled(FeatureType.GoldenRoom))
			{
				return false;
			}

			return Games.Any(g => g.roomType == RoomType.Gold && g.gameSubTypeId == subGameId);
		}
	}
}
