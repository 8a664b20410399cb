using Evtero.Content;
using Evtero.Graphics;
using Evtero.Particles;

namespace Evtero.Scene
{
    /// <summary>
    /// Scene node that draws the particles of a particle system, each as the frame of its sprite
    /// sheet the particle names, centred on the particle, sized, turned and tinted by it. The
    /// system runs the particle resource content has by ParticlesName, a step each update; Reset
    /// starts it again with no particles.
    /// </summary>
    public class ParticleSceneObject : SpriteSceneObject
    {
        private static readonly PropertyMap propertyMap = CreatePropertyMap<ParticleSceneObject>();

        public ParticleSceneObject()
        {
        }

        public ParticleSceneObject(Game game, IContentManager manager)
            : base(game, manager)
        {
        }

        public string ParticlesName { get; set; }

        public ParticleSystem ParticleSystem { get; set; }

        protected override PropertyMap GetPropertyMap()
        {
            return propertyMap;
        }

        protected override void RegisterProperties(PropertyMap map)
        {
            map.Register<ParticleSceneObject, string>("ParticlesName", (o, v) => o.ParticlesName = v, o => o.ParticlesName, null);
            base.RegisterProperties(map);
        }

        public void Reset()
        {
            var resource = string.IsNullOrEmpty(ParticlesName) ? null : ContentManager.Load<ParticleResource>(ParticlesName);
            ParticleSystem = resource != null ? new ParticleSystem(resource) : null;
        }

        protected override void UpdateSelf(GameTime time)
        {
            base.UpdateSelf(time);
            if (ParticleSystem != null)
                ParticleSystem.Update(time);
        }

        protected override void LoadComponentGfxContent()
        {
            Reset();
            base.LoadComponentGfxContent();
        }

        protected override bool DrawSelf(GameTime time, SpriteBatchManager manager)
        {
            var sheet = Sprite.SpriteFrameSheet;
            var frames = sheet != null ? sheet.GetFrames() : null;
            if (ParticleSystem == null || frames == null || frames.Length == 0)
                return false;

            bool drawn = false;
            Particle[] particles = ParticleSystem.GetParticles();
            for (int i = 0; i < ParticleSystem.ParticleCount; i++)
            {
                Particle p = particles[i];
                SpriteFrame frame = frames[(int)p.Frame % frames.Length];
                float scale = frame.width > 0 ? p.Size / frame.width : 1f;
                Matrix2D transform = renderParams.worldTransform *
                    Matrix2D.CreateTransform(new Vector2D(scale, scale), p.Rotate * (float)System.Math.PI / 180f, Vector2D.Zero);
                var color = new Color((int)(p.Color.R * 255), (int)(p.Color.G * 255), (int)(p.Color.B * 255), (int)(p.Color.A * 255));
                // The particle's place is a point of the object's space; the frame's centre goes on it.
                Vector2D position = renderParams.worldPosition + renderParams.worldTransform.Transform(p.EmitPosition + p.Position - renderParams.origin);
                drawn |= manager.Draw(sheet.Texture,
                    new RectangleF(position.X, position.Y, frame.sourceRectangle.Width, frame.sourceRectangle.Height),
                    frame.sourceRectangle, new Vector2D(frame.width / 2f - frame.offset.X, frame.height / 2f - frame.offset.Y),
                    transform, color * renderParams.worldColor);
            }
            return drawn;
        }
    }
}
