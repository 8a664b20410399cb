namespace Evtero.Graphics
{
	/// <summary>
	/// BlendState resource.
	/// </summary>
	public abstract class BlendState : GraphicsResource
	{
		/// <summary>
		/// Kept as given at creation; this class offers no way to change it.
		/// </summary>
		private readonly BlendDescription _description;

		/// <summary>
		/// Create new instance of BlendState.
		/// </summary>
		/// <param name="device">Graphics device.</param>
		/// <param name="description">BlendState configuration.</param>
		protected BlendState(IGraphicsDevice device, BlendDescription description)
			:base(device)
		{
			this._description = description;
		}

		/// <summary>
		/// Gets BlendState configuration.
		/// </summary>
		public BlendDescription Description
		{
			get
			{
				return _description;
			}
		}
	}
}
