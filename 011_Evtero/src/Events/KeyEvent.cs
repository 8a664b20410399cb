namespace Evtero.Events
{
    /// <summary>A key went down or up; what a keyboard raises.</summary>
    public class KeyEvent : Event
    {
    }
}
