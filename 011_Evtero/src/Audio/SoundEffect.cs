using System;

namespace Evtero.Audio
{
    /// <summary>
    /// A short sound held whole in one buffer, played by any number of SoundEffectInstances.
    /// </summary>
    public class SoundEffect : IDisposable
    {
        public SoundEffect(AudioBuffer buffer)
        {
            Buffer = buffer;
        }

        public AudioBuffer Buffer { get; }

        public void Dispose()
        {
            Buffer.Dispose();
        }
    }
}
