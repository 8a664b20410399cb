using System;

namespace Slots.Common.Helpers
{
    /// <summary>
    /// The text an enum member stands for, such as the id of a scene object or a folder in a
    /// package; EnumValueExtensions reads it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class ValueAttribute : Attribute
    {
        public ValueAttribute(string value)
        {
            Value = value;
        }

        public string Value { get; private set; }
    }
}
