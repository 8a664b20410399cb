namespace Evtero.Graphics
{
	/// <summary>
	/// Rasterizer settings.
	/// </summary>
	public abstract class RasterizerState : GraphicsResource
	{
		private readonly RasterizerDescription _description;

		protected RasterizerState(IGraphicsDevice device, RasterizerDescription description)
			:base(device)
		{
			this._description = description;
		}

		public RasterizerDescription Description
		{
			get { return _description; }
		}
	}
}
