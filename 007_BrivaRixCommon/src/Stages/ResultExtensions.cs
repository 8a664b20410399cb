/*
 * Converts a pre-lobby result into lobby stage params, taking user and bonus data from its
 * preloader.
 */
using BrivaRix.Common.Stages.Lobby;
using BrivaRix.Common.Stages.PreLobby;


namespace BrivaRix.Common.Stages
{
	public static class ResultExtensions
	{
		public static LobbyStageParams ToLobbyParams(this PreLobbyStageResult result)
		{
			// The preloader must be a LobbyPreloader; any other type makes this cast throw
			// InvalidCastException.
			LobbyPreloader preloader = (LobbyPreloader)result.Preloader;
			// The scroll location is always Previous and the last argument always false.
			return new LobbyStageParams(preloader.UserInfo, preloader.DailyBonus, preloader.GradualBonusInfo, 
				                        preloader.UserBonusesInfo, preloader.InAppMessages, result.IsNewUser, 
				                        result.IsReturningUser, result.FacebookReward, LobbyScrollLocation.Previous, false);
		}
	}
}
