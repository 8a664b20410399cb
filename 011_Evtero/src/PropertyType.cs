using System;

namespace Evtero
{
    /// <summary>
    /// The value type of a registered property and the value it has on a new object.
    /// </summary>
    public class PropertyType
    {
        public PropertyType(Type type, object defaultValue)
        {
            Type = type;
            DefaultValue = defaultValue;
        }

        public Type Type { get; private set; }

        public object DefaultValue { get; private set; }
    }
}
