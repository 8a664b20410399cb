namespace Evtero.Scene
{
	/// <summary>
	/// Represents content producers of any content type; a consumer takes the one of the type it
	/// needs, <see cref="IContentProducer{T}"/>.
	/// </summary>
	public interface IContentProducer
	{
	}
}
