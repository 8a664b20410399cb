using System;

namespace Evtero
{
    /// <summary>A component drawn each frame while Visible, in DrawOrder.</summary>
    public interface IDrawable
    {
        bool Visible { get; }

        int DrawOrder { get; }

        event Action<IDrawable> VisibleChanged;

        event Action<IDrawable> DrawOrderChanged;
    }
}
