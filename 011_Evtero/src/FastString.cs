using System;
using System.Collections.Concurrent;

namespace Evtero
{
    /// <summary>
    /// An interned string used as a key: every FastString made from equal text is the same
    /// object, so keys compare by reference.
    /// </summary>
    public sealed class FastString : IEquatable<FastString>
    {
        static readonly ConcurrentDictionary<string, FastString> interned = new ConcurrentDictionary<string, FastString>(StringComparer.Ordinal);

        readonly int hash;

        FastString(string text)
        {
            String = text;
            hash = text.GetHashCode();
        }

        public string String { get; }

        public static FastString Make(string text)
        {
            return text == null ? null : interned.GetOrAdd(text, t => new FastString(t));
        }

        public static implicit operator FastString(string text)
        {
            return Make(text);
        }

        public bool Equals(FastString other)
        {
            return ReferenceEquals(this, other);
        }

        public override bool Equals(object obj)
        {
            return ReferenceEquals(this, obj);
        }

        public override int GetHashCode()
        {
            return hash;
        }

        public override string ToString()
        {
            return String;
        }

        public static bool operator ==(FastString a, FastString b) { return ReferenceEquals(a, b); }
        public static bool operator !=(FastString a, FastString b) { return !ReferenceEquals(a, b); }
    }
}
