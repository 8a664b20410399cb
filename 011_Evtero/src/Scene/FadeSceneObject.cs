using Evtero.Content;
using Evtero.Graphics;

namespace Evtero.Scene
{
    /// <summary>
    /// Scene node that darkens the whole screen below it by Fade (0 clear, 1 black), and draws its
    /// children over that.
    /// </summary>
    public class FadeSceneObject : SceneObject
    {
        private Texture2D _white;

        public FadeSceneObject()
        {
        }

        public FadeSceneObject(Game game, IContentManager manager)
            : base(game, manager)
        {
        }

        public float Fade { get; set; }

        protected override void LoadComponentGfxContent()
        {
            _white = GraphicsDevice.CreateTexture<Texture2D>(SurfaceFormat.Rgba8888, 1, 1, true);
            var pin = System.Runtime.InteropServices.GCHandle.Alloc(new byte[] { 255, 255, 255, 255 },
                System.Runtime.InteropServices.GCHandleType.Pinned);
            try
            {
                _white.SetData(pin.AddrOfPinnedObject());
            }
            finally
            {
                pin.Free();
            }
            base.LoadComponentGfxContent();
        }

        protected override void UnloadComponentGfxContent()
        {
            _white.Dispose();
            _white = null;
            base.UnloadComponentGfxContent();
        }

        protected override bool DrawSelf(GameTime time, SpriteBatchManager manager)
        {
            if (_white == null || Fade <= 0f)
                return false;
            Rectangle screen = GraphicsDevice.CoordinateSystem;
            return manager.Draw(_white, new RectangleF(screen.X, screen.Y, screen.Width, screen.Height),
                new Color(0, 0, 0, (int)(255 * MathHelper.Clamp(Fade, 0f, 1f))));
        }
    }
}
