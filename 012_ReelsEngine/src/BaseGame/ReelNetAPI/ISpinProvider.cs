/*
 * A converter to SpinResponse that redeclares ConvertObject with new.
 */
namespace ReelsEngine.BaseGame.ReelNetAPI
{
	public interface ISpinProvider<T>: IProvider<T, SpinResponse>
	{
		new SpinResponse ConvertObject(T obj);
	}
}
