/*
 * Holds platform start-up settings, defaulting to automatic rendering API selection, a new
 * DisplayMode and a refresh rate divider of 1.
 */
using Evtero.Graphics;

namespace Evtero
{
	/// <summary>
	/// Настройки платформы
	/// </summary>
	public class PlatformInitOptions
	{
		private DisplayMode displayMode;
		private uint rateDivider;
		
		public PlatformInitOptions()
		{
			this.RenderingApi = RenderingApi.Auto;
			this.displayMode = new DisplayMode();
			this.RefreshRateDivider = 1;
		}
		
		public uint SoundSources { get; set; }
		
		public RenderingApi RenderingApi { get; set; }
		
		public uint RefreshRateDivider
		{
			get
			{
				return rateDivider;
			}
			set
			{
				// Zero is ignored, so the divider stays at least 1.
				if (value > 0)
				{
					rateDivider = value;
				}
			}
		}

		public DisplayMode DisplayMode 
		{
			get { return displayMode; }
		}		
	}
}
