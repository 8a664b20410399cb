using Evtero.Entities;

namespace ReelsEngine
{
	/// <summary>
	/// Entity storage indexed by reel and line, with a whole-reel array view, plus a provider
	/// exposing one.
	/// </summary>
	public interface IEntityCache
	{
		Entity this[int reelIndex, int lineIndex] { get; set; }
		Entity[] this[int reelIndex] { get; }
	}

	public interface IEntityCacheProvider
	{
		IEntityCache EntityCache { get; }
	}
}
