/*
 * Returns raw sound data with its channel count, sample width, sample rate and duration.
 */
namespace Evtero.Content
{
    public interface ISoundEffectProvider
    {
        byte[] GetData();
        int GetChannelsNum();
        int GetBitsPerSample();
        int GetSampleRate();
        float GetDuration();
    }
}
