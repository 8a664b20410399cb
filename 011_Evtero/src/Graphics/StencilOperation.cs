/*
 * Actions that can be applied to a stencil value.
 */
namespace Evtero.Graphics
{
    public enum StencilOperation
    {
        Keep,
        Zero,
        Replace,
        Increment,
        Decrement,
        Invert
    }
}
