using System;
using System.Collections.Generic;

namespace Evtero
{
    /// <summary>The components of an owner, for those who may look but not add.</summary>
    public interface IReadOnlyGameComponentCollection<T>
    {
        List<T> All { get; }

        event Action<T> ComponentAdded;

        event Action<T, ComponentRemoveMode> ComponentRemoved;
    }
}
