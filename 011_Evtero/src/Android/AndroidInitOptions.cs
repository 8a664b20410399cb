namespace Evtero.Android {
	/// <summary>
	/// Additional parameters for Android.
	/// </summary>
	public class AndroidInitOptions : PlatformInitOptions {
		public bool WindowTitle { get; set; }
		
		public AndroidInitOptions() {
			// Default number of sound sources on Android; setup code may change it.
			SoundSources=8;
		}
	}
}
