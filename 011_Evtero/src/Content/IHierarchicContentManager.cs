/*
 * Extends a content manager with a parent link and child managers, so managers form a tree.
 */
using System;

namespace Evtero.Content
{
    public interface IHierarchicContentManager : IContentManager, IDisposable
    {
        IHierarchicContentManager Parent { get; set; }
        void AddChild(IHierarchicContentManager manager);
        void RemoveChild(IHierarchicContentManager manager);
    }
}
