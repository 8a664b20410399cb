/*
 * Write-only hue input of a shader program.
 */
namespace Evtero.Graphics
{
    public interface IHueProgram : IProgram
    {
        float Hue { set; }
    }
}
