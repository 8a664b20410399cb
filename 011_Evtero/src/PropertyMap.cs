using System;
using System.Collections.Generic;

namespace Evtero
{
    /// <summary>
    /// The properties of a class by name. The first registration of a name wins, so a class that
    /// registers before calling its base overrides the base's property of the same name.
    /// </summary>
    public class PropertyMap
    {
        readonly Dictionary<string, PropertyHolder> holders = new Dictionary<string, PropertyHolder>();
        Action<PropertyMap> fill;

        public PropertyMap(Action<PropertyMap> fill)
        {
            this.fill = fill;
        }

        public void Register<T, TValue>(string name, Action<T, TValue> setter, Func<T, TValue> getter, TValue defaultValue)
            where T : class
        {
            if (!holders.ContainsKey(name))
                holders.Add(name, new PropertyHolder(name, new PropertyType(typeof(TValue), defaultValue),
                    (o, v) => setter((T)o, (TValue)v), o => getter((T)o)));
        }

        public bool ContainsProperty(string name)
        {
            Fill();
            return holders.ContainsKey(name);
        }

        /// <summary>
        /// Null when the class has no property of that name.
        /// </summary>
        public PropertyHolder GetPropertyHolder(string name)
        {
            Fill();
            PropertyHolder holder;
            holders.TryGetValue(name, out holder);
            return holder;
        }

        void Fill()
        {
            if (fill != null)
            {
                var f = fill;
                fill = null;
                f(this);
            }
        }
    }
}
