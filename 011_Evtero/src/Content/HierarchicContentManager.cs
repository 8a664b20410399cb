using System;
using System.Collections.Generic;
using System.IO;
using Evtero.Storage;

namespace Evtero.Content
{
    /// <summary>
    /// A content manager over a folder of a zip file that falls back on its parent for what the
    /// folder does not hold, so a screen's manager finds the common assets too.
    /// </summary>
    public class HierarchicContentManager : ContentManager, IHierarchicContentManager
    {
        private readonly List<IHierarchicContentManager> _children = new List<IHierarchicContentManager>();

        public HierarchicContentManager(Game game, ZipFileStorage storage) : base(game, storage)
        {
        }

        public HierarchicContentManager(IHierarchicContentManager parent, Game game, ZipFileStorage storage) : base(game, storage)
        {
            if (parent != null)
                parent.AddChild(this);
        }

        public IHierarchicContentManager Parent { get; set; }

        public void AddChild(IHierarchicContentManager manager)
        {
            _children.Add(manager);
            manager.Parent = this;
        }

        public void RemoveChild(IHierarchicContentManager manager)
        {
            if (_children.Remove(manager))
                manager.Parent = null;
        }

        public override object Load(Type type, string name, Stream stream = null)
        {
            if (stream == null && Parent != null && !Storage.StreamExists(name))
                return Parent.Load(type, name);
            return base.Load(type, name, stream);
        }

        public override object Load(Type type, ResourceInfo info, Stream stream = null)
        {
            if (stream == null && info != null && Parent != null && !Storage.StreamExists(info.Name))
                return Parent.Load(type, info);
            return base.Load(type, info, stream);
        }

        public override Stream OpenStream(string name)
        {
            if (Parent != null && !Storage.StreamExists(name))
                return Parent.OpenStream(name);
            return base.OpenStream(name);
        }

        /// <summary>
        /// Leaves the parent; the children are left without one.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && !IsDisposed)
            {
                if (Parent != null)
                    Parent.RemoveChild(this);
                foreach (var child in _children.ToArray())
                    RemoveChild(child);
            }
            base.Dispose(disposing);
        }
    }
}
