/*
 * Decides, for a given listener, whether an event passes the filter.
 */
namespace Evtero.Events
{
    public interface IEventFilter
    {
        bool FilterEvent(IEventListener listener, Event e);
    }
}
