namespace Evtero.Graphics
{
	/// <summary>
	/// Texture sampling settings for one texture unit.
	/// </summary>
	public abstract class SamplerState : GraphicsResource
	{
		private readonly SamplerDescription _description;

		protected SamplerState(IGraphicsDevice device, SamplerDescription description)
			:base(device)
		{
			this._description = description;
		}

		public SamplerDescription Description
		{
			get { return _description; }
		}
	}
}
