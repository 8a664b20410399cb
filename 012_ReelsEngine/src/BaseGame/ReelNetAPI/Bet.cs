/*
 * A bet option as a pair of identifier and value.
 */
namespace ReelsEngine.BaseGame.ReelNetAPI
{
	public struct Bet
	{
		public int Id;
		public int Value;
	}
}
