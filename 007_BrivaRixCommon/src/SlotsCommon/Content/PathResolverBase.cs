using System.IO;
using Evtero.Storage;

namespace Slots.Common.Content
{
    /// <summary>
    /// The files of the device the platform names: a name "$FILE" is FILE in the device's fonts
    /// folder. As Evtero's resolver, it finds those files for the content that reads them.
    /// </summary>
    public abstract class PathResolverBase : IPathResolver, Evtero.IPathResolver
    {
        private const string FontsFolderMark = "$";

        public abstract string[] Fonts { get; }

        public string Resolve(string name)
        {
            foreach (var font in Fonts)
            {
                if (font == FontsFolderMark + name)
                {
                    return Path.Combine(Evtero.Static.Game.Platform.FileSystem.GetFolderPath(SpecialFolder.Fonts), name);
                }
            }
            return null;
        }
    }
}
