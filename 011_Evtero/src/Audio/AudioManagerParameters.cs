namespace Evtero.Audio
{
    /// <summary>
    /// Settings an audio manager hands to every sound it creates. It has none of its own yet.
    /// </summary>
    public class AudioManagerParameters
    {
    }
}
