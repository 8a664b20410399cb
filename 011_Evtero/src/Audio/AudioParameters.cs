namespace Evtero.Audio
{
    /// <summary>
    /// How a sound is played: Pan from -1 (left) to 1 (right), Volume from 0 to 1 (full).
    /// </summary>
    public class AudioParameters
    {
        public float Pan { get; set; }

        public float Volume { get; set; } = 1f;
    }
}
