namespace Evtero.Graphics
{
	/// <summary>
	/// A shader program; the interfaces built on this one name the parameters it takes.
	/// </summary>
	public interface IProgram
	{
	}
}
