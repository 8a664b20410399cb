/*
 * Carries the pre-lobby stage's inputs: the open mode, fixed at construction, plus a settable
 * preloader and target path.
 */
using BrivaRix.Common.Stages.Lobby;


namespace BrivaRix.Common.Stages.PreLobby
{
	public class PreLobbyStageParams : StageParamsBase
	{
		public enum OpenMode
		{
			ApplicationStart,

			ForceSocialNetworkLogin
		}

		public PreloaderBase Preloader { get; set; }
		public OpenMode OpenModeType { get; private set; }
		public StageTargetPath Target { get; set; }

		public PreLobbyStageParams(OpenMode openMode)
		{
			OpenModeType = openMode;
		}
	}
}
