/*
 * Abstract base for lobby stage results; the protected constructor means only derived types can
 * create one.
 */
namespace BrivaRix.Common.Stages.Lobby
{
	public abstract class LobbyStageResult : StageResultBase
	{
		protected LobbyStageResult()
		{
		}
	}
}
