/*
 * Read-only settings for one kind of spin: reel strips, speed, directions, start and stop delays,
 * continue and no-win timing, blinking and whether anticipation applies.
 */
namespace ReelsEngine.BaseGame.Config
{
	public interface ISpinConfig
	{
		int[][] SpinedReels {
			get;
		}

		int SpinSpeed {
			get;
		}

		bool UseAnticipation {
			get;
		}

		int[] Directions {
			get;
		}

		int AccelerationDuration {
			get;
		}

		int SpinStartDelay {
			get;
		}

		int SpinStopDelay {
			get;
		}

		int ContinueDuration {
			get;
		}

		int NoWinDelay {
			get;
		}

		float BlinkDuration {
			get;
		}

		int BlinkIterations {
			get;
		}

		int[] SymbolReels {
			get;
		}
	}
}
