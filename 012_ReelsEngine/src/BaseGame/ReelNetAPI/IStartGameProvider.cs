/*
 * A converter to StartGameResponse that redeclares ConvertObject with new.
 */
namespace ReelsEngine.BaseGame.ReelNetAPI
{
	public interface IStartGameProvider<T> : IProvider<T, StartGameResponse>
	{
		new StartGameResponse ConvertObject (T obj);
	}
}
