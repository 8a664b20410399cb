/*
 * Flags for the buffers to clear; All combines color, depth and stencil, giving 7.
 */
using System;


namespace Evtero.Graphics
{
    [Flags]
    public enum ClearPlane
    {
        Color = 1,
        Depth = 2,
        Stencil = 4,
        All = Color | Depth | Stencil,
    }
}
