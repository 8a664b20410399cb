using System;

namespace Evtero.Content
{
    /// <summary>
    /// Identifies a loaded resource: its name, the type it was asked for as, and the type it was
    /// read into. Either type may be null in a key made only to look a resource up.
    /// </summary>
    public class ResourceKey
    {
        public ResourceKey(ResourceInfo info, Type baseType, Type concreteType)
        {
            ResourceInfo = info;
            BaseType = baseType;
            ConcreteType = concreteType;
        }

        public ResourceInfo ResourceInfo { get; private set; }

        public Type BaseType { get; private set; }

        public Type ConcreteType { get; private set; }
    }
}
