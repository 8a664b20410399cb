using System;
using System.Collections.Generic;

namespace Evtero
{
    /// <summary>
    /// The parameterless methods of a class by name; the first registration of a name wins.
    /// </summary>
    public class MethodMap
    {
        readonly Dictionary<string, Action<object>> methods = new Dictionary<string, Action<object>>();
        Action<MethodMap> fill;

        public MethodMap(Action<MethodMap> fill)
        {
            this.fill = fill;
        }

        public void Register<T>(string name, Action<T> method) where T : class
        {
            if (!methods.ContainsKey(name))
                methods.Add(name, o => method((T)o));
        }

        /// <summary>
        /// The method to call on an instance, or null when the class has none of that name.
        /// </summary>
        public Action<object> GetMethod(string name)
        {
            if (fill != null)
            {
                var f = fill;
                fill = null;
                f(this);
            }
            Action<object> method;
            methods.TryGetValue(name, out method);
            return method;
        }
    }
}
