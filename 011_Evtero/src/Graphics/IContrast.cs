/*
 * Holds an adjustable contrast scale for objects that support contrast.
 */
namespace Evtero.Graphics
{
    public interface IContrast
    {
        float ContrastScale { get; set; }
    }
}
