using Evtero.Audio;
using Evtero.Content;
using Evtero.Graphics;
using Evtero.Input;
using Evtero.Storage;

namespace Evtero
{
    /// <summary>What the device the game runs on offers it.</summary>
    public interface IPlatform
    {
        IThreadEnvironment GameThreadEnvironment { get; }

        /// <summary>The window whose frames the game runs on.</summary>
        IWindow Window { get; }

        ITouchPanel TouchPanel { get; }

        IInputManager InputManager { get; }

        IGraphicsAdapter DefaultGraphicsAdapter { get; }

        IGraphicsDevice GraphicsDevice { get; }

        IFileSystem FileSystem { get; }

        IContentProvidersFactory ContentProviderFactory { get; }

        AudioManager AudioManager { get; }
    }
}
