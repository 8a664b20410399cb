/*
 * Write-only blur shader inputs: a tint color and a blur size.
 */
namespace Evtero.Graphics
{
    public interface IBlurProgram : IProgram
    {
        Color Color { set; }
        Vector2D BlurSize { set; }
    }
}
