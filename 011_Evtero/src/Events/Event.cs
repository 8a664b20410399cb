namespace Evtero.Events
{
    /// <summary>The base of everything posted to a state machine or sent to a listener.</summary>
    public abstract class Event
    {
    }
}
