namespace Evtero.Events
{
    /// <summary>Tells that the event named Name of the object Sender was raised.</summary>
    public class ActionEvent : Event
    {
        public ActionEvent(object sender, string name)
        {
            Sender = sender;
            Name = name;
        }

        public object Sender { get; private set; }

        public string Name { get; private set; }
    }

    /// <summary>An ActionEvent with the argument the sender's event was raised with.</summary>
    public class ActionEvent<T> : ActionEvent
    {
        public ActionEvent(object sender, string name, T param)
            : base(sender, name)
        {
            Param = param;
        }

        public T Param { get; private set; }
    }
}
