namespace Evtero
{
    /// <summary>How an object is put on the component manager.</summary>
    public class ComponentOption
    {
        public ComponentOption()
        {
            Mode = Mode.Basic;
            Transparent = true;
        }

        public Mode Mode { get; set; }

        /// <summary>When false, touches the object leaves do not reach the objects below.</summary>
        public bool Transparent { get; set; }
    }
}
