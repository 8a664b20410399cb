using System;


namespace Evtero.Events
{
    /// <summary>
    /// Interface for objects subscribed to the <see cref="EventManager"/>.
    /// All members with type <see cref="Type"/> attribute <see cref="EventHandlerAttribute"/>
    /// are perceived as the event handlers to dispatch events to member methods of
    /// given object. 
    /// </summary>
    public interface IEventListener
    {
        /// <summary>
        /// When true the listener does not take events.
        /// </summary>
        bool BlockEvents { get; set; }
        
        /// <summary>
        /// Sends event to the <see cref="EventManager"/> 
        /// </summary>
        /// <param name="e"><see cref="Event"/> to send</param>
        void SendEvent(Event e);
                
        /// <summary>
        /// Use only inside <see cref="EventManager"/>
        /// </summary>
        void DispatchEvent(Event e);
    }
}
