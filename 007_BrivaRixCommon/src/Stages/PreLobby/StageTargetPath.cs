/*
 * Models where to go after the pre-lobby stage: the lobby, or a game chosen by its sub-type and
 * opened as a plugin or a slot, each with a golden-room flag.
 */
using Slots.Common.Lobby.Model.Games;


namespace BrivaRix.Common.Stages.PreLobby
{
	/// <summary>
	/// Has no members, so the concrete subtype alone carries the destination.
	/// </summary>
	public abstract class StageTargetPath
	{
	}

	public abstract class GameStageTargetPathBase : StageTargetPath
	{
		public GameSubType Game { get; set; }

		protected GameStageTargetPathBase(GameSubType game)
		{
			Game = game;
		}
	}

	public class PluginStageTargetPath : GameStageTargetPathBase
	{
		public bool GoldenRoom { get; set; }

		public PluginStageTargetPath(GameSubType game)
			: base(game)
		{
		}
	}

	public class SlotStageTargetPath : GameStageTargetPathBase
	{
		public bool GoldenRoom { get; set; }

		public SlotStageTargetPath(GameSubType game)
			: base(game)
		{
		}
	}

	public class LobbyStageTargetPath : StageTargetPath
	{
		public LobbyStageTargetPath() : base()
		{
		}
	}
}
