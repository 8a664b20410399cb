using System;

namespace Evtero.JSON
{
    /// <summary>
    /// Marks a field or property read from a JSON value: Name is its key (the member's own name when
    /// not given), IsRequired says the key must be there, Type the kind of value expected.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class JSONValueAttribute : Attribute
    {
        public string Name { get; set; }

        public bool IsRequired { get; set; }

        public JSONType Type { get; set; }
    }
}
