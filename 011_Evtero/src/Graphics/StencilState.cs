namespace Evtero.Graphics
{
	/// <summary>
	/// Stencil testing settings.
	/// </summary>
	public abstract class StencilState : GraphicsResource
	{
		/// <summary>
		/// Kept as given at creation; this class offers no way to change it.
		/// </summary>
		private readonly StencilDescription _description;

		/// <summary>
		/// Create new instance of StencilState.
		/// </summary>
		/// <param name="device">Graphics device.</param>
		/// <param name="description">StencilState configuration.</param>
		protected StencilState(IGraphicsDevice device, StencilDescription description)
			:base(device)
		{
			this._description = description;
		}

		/// <summary>
		/// Gets stencil testing settings.
		/// </summary>
		public StencilDescription Description
		{
			get
			{
				return _description;
			}
		}
	}
}
