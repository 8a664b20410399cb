/*
 * Defines a view context that owns a content manager, can be disposed, and loads either
 * synchronously or asynchronously.
 */
using System;
using System.Threading.Tasks;
using Evtero;
using Evtero.Content;

namespace BrivaRix.Common.Screens
{
    public interface IScreen : IViewContext, IDisposable
    {
        IContentManager ContentManager { get; }

        void Load();
        Task LoadAsync();
    }
}
