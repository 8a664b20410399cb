using Evtero.Graphics;

namespace Evtero
{
    /// <summary>What the device the game runs on offers it.</summary>
    public interface IPlatform
    {
        IThreadEnvironment GameThreadEnvironment { get; }

        IGraphicsAdapter DefaultGraphicsAdapter { get; }

        IGraphicsDevice GraphicsDevice { get; }
    }
}
