/*
 * Write-only brightness input of a shader program.
 */
namespace Evtero.Graphics
{
    public interface IBrightnessProgram : IProgram
    {
        float Brightness { set; }
    }
}
