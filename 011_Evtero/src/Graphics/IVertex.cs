namespace Evtero.Graphics
{
	/// <summary>
	/// Interface for any vertex struct
	/// </summary>
	public interface IVertex
	{
		/// <summary>
		/// Gets the description.
		/// </summary>
		/// <returns>VertexDescriptoin object for this vertex type.</returns>
		VertexDescription GetDescription();
	}
}
