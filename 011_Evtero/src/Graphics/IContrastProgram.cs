/*
 * Write-only contrast input of a shader program.
 */
namespace Evtero.Graphics
{
    public interface IContrastProgram : IProgram
    {
        float Contrast { set; }
    }
}
