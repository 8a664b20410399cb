using System;

namespace Evtero
{
    /// <summary>A component updated each frame while Active, in UpdateOrder.</summary>
    public interface IUpdateable
    {
        bool Active { get; }

        int UpdateOrder { get; }

        event Action<IUpdateable> ActiveChanged;

        event Action<IUpdateable> UpdateOrderChanged;
    }
}
