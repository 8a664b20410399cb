namespace Evtero
{
    /// <summary>A frame pulse that its owner drives, once per frame.</summary>
    public interface IManualFramePulse : IFramePulse
    {
        void Pulsate(uint frameUID, GameTime time);
    }
}
