/*
 * Lists the states a sound can report, from stopped to disposed.
 */
namespace Evtero.Audio
{
    public enum SoundState
    {
        Stopped,
        Playing,
        Paused,
        Disposed
    }
}
