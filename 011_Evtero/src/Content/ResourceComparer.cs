using System.Collections.Generic;

namespace Evtero.Content
{
    /// <summary>
    /// Matches keys by resource name; a type missing (null) from either key matches any type, so a
    /// key without the concrete type finds a resource by the type it was asked for as, and one
    /// without the requested type finds it by what it is.
    /// </summary>
    public class ResourceComparer : IEqualityComparer<ResourceKey>
    {
        public bool Equals(ResourceKey x, ResourceKey y)
        {
            if (ReferenceEquals(x, y))
                return true;
            if (x == null || y == null)
                return false;
            return x.ResourceInfo.Name == y.ResourceInfo.Name &&
                (x.BaseType == null || y.BaseType == null || x.BaseType == y.BaseType) &&
                (x.ConcreteType == null || y.ConcreteType == null || x.ConcreteType == y.ConcreteType);
        }

        public int GetHashCode(ResourceKey key)
        {
            // Only the name: the types may be missing from the key looked up with.
            return key.ResourceInfo.Name == null ? 0 : key.ResourceInfo.Name.GetHashCode();
        }
    }
}
