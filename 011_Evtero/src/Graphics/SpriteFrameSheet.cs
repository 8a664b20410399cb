using System;

namespace Evtero.Graphics
{
    /// <summary>
    /// A texture with the frames cut from it. The sheet holds a reference to its texture and
    /// gives it back when disposed.
    /// </summary>
    public class SpriteFrameSheet : IDisposable
    {
        private readonly Texture2D _texture;
        private readonly SpriteFrame[] _frames;
        private bool _isDisposed;

        public SpriteFrameSheet(Texture2D texture, SpriteFrame[] frames)
        {
            _texture = texture;
            _frames = frames;
            _texture.AddReference();
        }

        public Texture2D Texture
        {
            get { return _texture; }
        }

        public SpriteFrame[] GetFrames()
        {
            return _frames;
        }

        public void Dispose()
        {
            if (!_isDisposed)
            {
                _isDisposed = true;
                _texture.Release();
            }
        }
    }
}
