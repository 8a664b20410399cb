/*
 * Carries the game entry a plugin stage is started for, set once through the constructor.
 */
using BrivaRix.Common.Managers.Plugins;
using Slots.Common.Lobby.Model.Games;

namespace BrivaRix.Common.Stages.Plugin
{
	public class PluginStageParams : StageParamsBase
	{
		public GameSubType GameInfo { get; set; }

		public PluginStageParams(GameSubType gameInfo)
		{
			GameInfo = gameInfo;
		}
	}
}
