/*
 * Read-only anticipation settings: spin speed, acceleration time, triggering reels and icons,
 * minimum win count and continue durations.
 */
namespace ReelsEngine.BaseGame.Config
{
	public interface IAnticipationConfig
	{
		int AnticipatedSpinSpeed {
			get;
		}

		int AcceleratedDuration {
			get;
		}

		int[][] AnticipationReels {
			get;
		}

		int[] AnticipationIcons {
			get;
		}

		int MinIconsForWin {
			get;
		}

		int ContinueDurationAnticipating {
			get;
		}

		int ContinueDurationNotAnticipating {
			get;
		}
	}
}
