/*
 * Result of a failed pre-lobby stage, keeping the params that the stage was started with.
 */
using BrivaRix.Common.Stages.PreLobby;


namespace BrivaRix.Common.Stages.PreLobby
{
	public class PrelobbyFailedStageResult : StageResultBase
	{
		public PreLobbyStageParams LoadParams { get; set; }

		public PrelobbyFailedStageResult(PreLobbyStageParams loadParams) : base()
		{
			LoadParams = loadParams;
		}
	}
}
