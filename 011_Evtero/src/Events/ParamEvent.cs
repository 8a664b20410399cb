namespace Evtero.Events
{
    /// <summary>An event that carries one value, such as the id of a state to go to.</summary>
    public class ParamEvent<T> : Event
    {
        public ParamEvent(T param)
        {
            Param = param;
        }

        public T Param { get; private set; }
    }
}
