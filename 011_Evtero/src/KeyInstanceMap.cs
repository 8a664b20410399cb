using System.Collections.Generic;

namespace Evtero
{
    /// <summary>
    /// Hands out a uint key for an instance, so that native code can carry the key where a managed
    /// reference can't go and its callbacks can find the instance again. Keys start at 1: native
    /// code takes 0 for "no context" (libvorbisfile takes a zero datasource for "no stream").
    /// </summary>
    internal class KeyInstanceMap<T> where T : class
    {
        readonly Dictionary<uint, T> instances = new Dictionary<uint, T>();
        uint lastKey;

        public uint AllocKey(T instance)
        {
            lock (instances)
            {
                do
                    lastKey++;
                while (lastKey == 0 || instances.ContainsKey(lastKey));
                instances.Add(lastKey, instance);
                return lastKey;
            }
        }

        /// <summary>
        /// Null for a key that was removed or never handed out.
        /// </summary>
        public T GetInstance(uint key)
        {
            lock (instances)
            {
                T instance;
                instances.TryGetValue(key, out instance);
                return instance;
            }
        }

        public void Remove(uint key)
        {
            lock (instances)
                instances.Remove(key);
        }
    }
}
