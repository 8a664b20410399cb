using System;
using System.Collections.Generic;
using System.IO;

namespace Evtero.Content
{
    /// <summary>
    /// Content from several managers: each is asked in the order they were added, then the parent.
    /// The node owns the managers added to it: it disposes those still in it when disposed.
    /// </summary>
    public class ContentManagerNode : IContentManager
    {
        private readonly IHierarchicContentManager _parent;
        private readonly List<IContentManager> _contents = new List<IContentManager>();

        public ContentManagerNode(IHierarchicContentManager parent)
        {
            _parent = parent;
        }

        public void AddContent(IContentManager content)
        {
            _contents.Add(content);
        }

        public void RemoveContent(IContentManager content)
        {
            _contents.Remove(content);
        }

        public string MakeAssetPath(string basePath, string assetName)
        {
            return _contents.Count > 0 ? _contents[0].MakeAssetPath(basePath, assetName) : _parent.MakeAssetPath(basePath, assetName);
        }

        public Stream OpenStream(string name)
        {
            foreach (var content in _contents)
            {
                var stream = content.OpenStream(name);
                if (stream != null)
                    return stream;
            }
            return _parent != null ? _parent.OpenStream(name) : null;
        }

        public T Load<T>(string name, Stream stream = null)
        {
            return (T)Load(typeof(T), name, stream);
        }

        public object Load(Type type, string name, Stream stream = null)
        {
            return Load(type, new ResourceInfo(name), stream);
        }

        public T Load<T>(ResourceInfo info, Stream stream = null)
        {
            return (T)Load(typeof(T), info, stream);
        }

        /// <summary>
        /// The first manager that gives the resource gives it; a stream passed in is read by the
        /// first manager.
        /// </summary>
        public object Load(Type type, ResourceInfo info, Stream stream = null)
        {
            foreach (var content in _contents)
            {
                var value = content.Load(type, info, stream);
                if (value != null || stream != null)
                    return value;
            }
            return _parent != null ? _parent.Load(type, info, stream) : null;
        }

        public void UnLoad()
        {
            foreach (var content in _contents)
                content.UnLoad();
        }

        public void Dispose()
        {
            foreach (var content in _contents)
                content.Dispose();
            _contents.Clear();
        }
    }
}
