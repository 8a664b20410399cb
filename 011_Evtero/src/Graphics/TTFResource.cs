using System;

namespace Evtero.Graphics
{
    /// <summary>
    /// A loaded TrueType font file, from which font instances of any size are made.
    /// </summary>
    public abstract class TTFResource : IDisposable
    {
        private bool _isDisposed;

        ~TTFResource()
        {
            Dispose(false);
        }

        /// <summary>
        /// A new font on this resource; the caller disposes it, before the resource.
        /// </summary>
        public abstract ITTFFont GetInstance();

        public bool IsDisposed
        {
            get { return _isDisposed; }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            _isDisposed = true;
        }
    }
}
