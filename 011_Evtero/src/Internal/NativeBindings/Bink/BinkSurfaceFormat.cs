namespace Evtero.Internal.NativeBindings.Bink
{
	/// <summary>
	/// Output pixel layout for decoded video.
	/// </summary>
	public enum BinkSurfaceFormat
	{
		Surface24,							// generic 24 rgb/bgr
		Surface32a,							// generic 32 argb/bgra		
	}
}
