/*
 * Holds the pre-lobby stage's outcome; the constructor copies Preloader and Target from the
 * params, while the user flags and reward stay at defaults until set.
 */
using BrivaRix.Common.Stages.Lobby;


namespace BrivaRix.Common.Stages.PreLobby
{
	public class PreLobbyStageResult : StageResultBase
	{
		public PreloaderBase Preloader { get; set; }
		public bool IsNewUser { get; set; }
		public bool IsReturningUser { get; set; }
		public long FacebookReward { get; set; }
		public StageTargetPath Target { get; set; }

		public PreLobbyStageResult(PreLobbyStageParams parameters)
		{
			Preloader = parameters.Preloader;
			Target = parameters.Target;
		}
	}
}
