namespace Evtero.Graphics
{
	/// <summary>
	/// What the driver says about itself.
	/// </summary>
	public class GraphicsDeviceInfo
	{
		public GraphicsDeviceInfo(string vendor, string renderer, string version)
		{
			Vendor = vendor;
			Renderer = renderer;
			Version = version;
		}

		public string Vendor { get; private set; }

		public string Renderer { get; private set; }

		public string Version { get; private set; }
	}
}
