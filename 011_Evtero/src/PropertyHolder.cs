using System;

namespace Evtero
{
    /// <summary>
    /// One named property of a class, read and written on any instance of it.
    /// </summary>
    public class PropertyHolder
    {
        readonly Action<object, object> setter;
        readonly Func<object, object> getter;

        public PropertyHolder(string name, PropertyType propertyType, Action<object, object> setter, Func<object, object> getter)
        {
            Name = name;
            PropertyType = propertyType;
            this.setter = setter;
            this.getter = getter;
        }

        public string Name { get; private set; }

        public PropertyType PropertyType { get; private set; }

        /// <summary>
        /// The value must already be of the property's type (or null for a reference type).
        /// </summary>
        public void SetObject(object target, object value)
        {
            setter(target, value);
        }

        public object GetObject(object target)
        {
            return getter(target);
        }
    }
}
