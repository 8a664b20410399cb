using System;
using Evtero.Content;

namespace Evtero.Graphics
{
    /// <summary>
    /// An object that lives on a graphics device. Disposing it raises Disposed once, so caches
    /// that hold it can drop it.
    /// </summary>
    public abstract class GraphicsResource : IDisposable
    {
        private readonly IGraphicsDevice _device;
        private bool _isDisposed;

        public event Action<GraphicsResource> Disposed;

        protected GraphicsResource(IGraphicsDevice device)
        {
            _device = device;
        }

        public IGraphicsDevice Device
        {
            get { return _device; }
        }

        /// <summary>
        /// The resource this object was loaded from; set by the content manager that caches it.
        /// </summary>
        public ResourceInfo ResourceInfo { get; set; }

        public void Dispose()
        {
            if (_isDisposed)
                return;
            Dispose(true);
            _isDisposed = true;
            GC.SuppressFinalize(this);
            if (Disposed != null)
                Disposed(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
