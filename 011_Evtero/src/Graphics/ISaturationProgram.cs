/*
 * Write-only saturation input of a shader program.
 */
namespace Evtero.Graphics
{
    public interface ISaturationProgram : IProgram
    {
        float Saturation { set; }
    }
}
