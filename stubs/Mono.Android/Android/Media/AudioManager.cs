// Stand-in for the Android host (Mono.Android): android.media.AudioManager, here the audio focus only: the one app of this process is always granted it.
using Android.Runtime;

namespace Android.Media
{
    [Register("android/media/AudioManager", DoNotGenerateAcw = true)]
    public class AudioManager : Java.Lang.Object
    {
        public AudioFocusRequest RequestAudioFocus(IOnAudioFocusChangeListener listener, Stream streamType, AudioFocus durationHint)
        {
            return AudioFocusRequest.Granted;
        }

        public AudioFocusRequest AbandonAudioFocus(IOnAudioFocusChangeListener listener)
        {
            return AudioFocusRequest.Granted;
        }

        [Register("android/media/AudioManager$OnAudioFocusChangeListener", "", "Android.Media.AudioManager/IOnAudioFocusChangeListenerInvoker")]
        public interface IOnAudioFocusChangeListener : IJavaObject
        {
            void OnAudioFocusChange(AudioFocus focusChange);
        }
    }
}
