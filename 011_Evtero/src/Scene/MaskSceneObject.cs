using Evtero.Content;
using Evtero.Graphics;

namespace Evtero.Scene
{
    /// <summary>
    /// Scene node that draws its children through a mask: the alpha of the texture named by
    /// TextureName (its MaskSourceFrame), spread over MaskModel's size. MaskModel is placed in the
    /// object's space as a child is, so scaling it grows or shrinks the part shown. Without a
    /// texture the children are drawn unmasked.
    /// </summary>
    public class MaskSceneObject : SceneObject
    {
        private static readonly PropertyMap propertyMap = CreatePropertyMap<MaskSceneObject>();

        private readonly SceneObjectModel _maskModel = new SceneObjectModel();
        private Mask _mask;

        public MaskSceneObject()
        {
        }

        public MaskSceneObject(Game game, IContentManager manager)
            : base(game, manager)
        {
        }

        public SceneObjectModel MaskModel
        {
            get { return _maskModel; }
        }

        public string TextureName { get; set; }

        public Rectangle MaskSourceFrame { get; set; }

        public bool Invert { get; set; }

        protected override PropertyMap GetPropertyMap()
        {
            return propertyMap;
        }

        protected override void RegisterProperties(PropertyMap map)
        {
            map.Register<MaskSceneObject, string>("TextureName", (o, v) => o.TextureName = v, o => o.TextureName, null);
            map.Register<MaskSceneObject, Rectangle>("MaskSourceFrame", (o, v) => o.MaskSourceFrame = v, o => o.MaskSourceFrame, default(Rectangle));
            map.Register<MaskSceneObject, bool>("Invert", (o, v) => o.Invert = v, o => o.Invert, false);
            map.Register<MaskSceneObject, Vector2D>("MaskPosition", (o, v) => o._maskModel.Position = v, o => o._maskModel.Position, Vector2D.Zero);
            map.Register<MaskSceneObject, Size>("MaskSize", (o, v) => o._maskModel.Size = v, o => o._maskModel.Size, Size.Empty);
            map.Register<MaskSceneObject, Vector2D>("MaskOrigin", (o, v) => o._maskModel.Origin = v, o => o._maskModel.Origin, Vector2D.Zero);
            map.Register<MaskSceneObject, Vector2D>("MaskScale", (o, v) => o._maskModel.Scale = v, o => o._maskModel.Scale, Vector2D.One);
            map.Register<MaskSceneObject, float>("MaskAngle", (o, v) => o._maskModel.Angle = v, o => o._maskModel.Angle, 0f);
            map.Register<MaskSceneObject, Vector2D>("MaskSkew", (o, v) => o._maskModel.Skew = v, o => o._maskModel.Skew, Vector2D.Zero);
            base.RegisterProperties(map);
        }

        protected override void LoadComponentGfxContent()
        {
            if (!string.IsNullOrEmpty(TextureName))
            {
                var texture = ContentManager.Load<Texture2D>(TextureName);
                if (texture != null)
                {
                    texture.AddReference();
                    _mask = new Mask(RenderSupport);
                    _mask.Texture = texture;
                    Effect = _mask;
                }
            }
            base.LoadComponentGfxContent();
        }

        protected override void UnloadComponentGfxContent()
        {
            if (_mask != null)
            {
                if (Effect == _mask)
                    Effect = null;
                _mask.Texture.Release();
                _mask = null;
            }
            base.UnloadComponentGfxContent();
        }

        protected override void UpdateSelf(GameTime time)
        {
            base.UpdateSelf(time);
            // The mask follows the object: its world parameters come from the object's.
            _maskModel.CalculateWorldParams(Model);
            if (_mask != null)
            {
                _mask.Invert = Invert;
                _mask.Position = _maskModel.worldPosition;
                _mask.Origin = _maskModel.origin;
                _mask.Transform = _maskModel.worldTransform;
                _mask.Size = _maskModel.size;
                _mask.SourceFrame = MaskSourceFrame;
            }
        }
    }
}
