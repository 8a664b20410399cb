namespace Evtero.Scene
{
    /// <summary>
    /// A length in a layout, such as a count of rows or columns.
    /// </summary>
    public struct Length
    {
        public Length(double value)
        {
            Value = value;
        }

        public double Value { get; private set; }
    }
}
