namespace Evtero.Graphics
{
    /// <summary>
    /// Marks the settings a device creates a resource from, such as a state or a program.
    /// </summary>
    public interface IGraphicsResourceDescription
    {
    }
}
