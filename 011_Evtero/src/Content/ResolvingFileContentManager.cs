using System.IO;

namespace Evtero.Content
{
    /// <summary>
    /// Content from files of the device, found by a path resolver, such as the system's fonts;
    /// what it does not resolve is missing.
    /// </summary>
    public class ResolvingFileContentManager : AbstractContentManager
    {
        private readonly IPathResolver _resolver;

        public ResolvingFileContentManager(Game game, IPathResolver resolver) : base(game, false)
        {
            _resolver = resolver;
        }

        protected override string PrependBasePath(string basePath, string assetName)
        {
            return Path.Combine(Path.GetDirectoryName(basePath), assetName);
        }

        protected override Stream OpenResourceStream(string name)
        {
            string path = name == null ? null : _resolver.Resolve(name);
            return path != null && File.Exists(path) ? File.OpenRead(path) : null;
        }
    }
}
