using System.IO;
using System.Text;

namespace Evtero.Content
{
    /// <summary>
    /// The stream of one resource being read, with its name and the manager reading it, through
    /// which the resources it names are loaded. The stream stays open when the reader is disposed:
    /// whoever opened it closes it.
    /// </summary>
    public class ContentReader : BinaryReader
    {
        public ContentReader(Stream stream, ResourceInfo info, AbstractContentManager contentManager)
            : base(stream, Encoding.UTF8, true)
        {
            ResourceInfo = info;
            ContentManager = contentManager;
        }

        public ResourceInfo ResourceInfo { get; private set; }

        public AbstractContentManager ContentManager { get; private set; }
    }
}
