/*
 * Fixed reel layout: the reel strips and the reel heights.
 */
namespace ReelsEngine.BaseGame.Config
{
	public interface IStaticConfig
	{
		int[][] SpinedReels {
			get;
		}

		int[] ReelsHeight {
			get;
		}
	}
}
