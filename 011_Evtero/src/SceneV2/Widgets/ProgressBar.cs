using Evtero.Content;
using Evtero.Graphics;
using Evtero.Scene;

namespace Evtero.SceneV2.Widgets
{
	/// <summary>
	/// Represents progress bars: the sprite named by SpriteName, shown from its left edge as far
	/// as Numeric's value is from its minimum to its maximum.
	/// </summary>
	public class ProgressBar : SceneObject
	{
		static readonly PropertyMap propertyMap = CreatePropertyMap<ProgressBar>();

		readonly NumericModel numeric = new NumericModel();
		SpriteFrameSheet sheet;

		public ProgressBar()
		{
		}

		public ProgressBar(Game game, IContentManager contentManager)
			: base(game, contentManager)
		{
		}

		public NumericModel Numeric
		{
			get { return numeric; }
		}

		public string SpriteName { get; set; }

		protected override PropertyMap GetPropertyMap()
		{
			return propertyMap;
		}

		protected override void RegisterProperties(PropertyMap map)
		{
			map.Register<ProgressBar, string>("SpriteName", (o, v) => o.SpriteName = v, o => o.SpriteName, null);
			map.Register<ProgressBar, float>("Min", (o, v) => o.numeric.Min = v, o => o.numeric.Min, 0f);
			map.Register<ProgressBar, float>("Max", (o, v) => o.numeric.Max = v, o => o.numeric.Max, 1f);
			map.Register<ProgressBar, float>("Value", (o, v) => o.numeric.Value = v, o => o.numeric.Value, 0f);
			base.RegisterProperties(map);
		}

		protected override void LoadComponentGfxContent()
		{
			if (!string.IsNullOrEmpty(SpriteName))
			{
				sheet = ContentManager.Load<SpriteFrameSheet>(SpriteName);
				sheet.AddReference();
			}
			base.LoadComponentGfxContent();
		}

		protected override void UnloadComponentGfxContent()
		{
			sheet.Release();
			sheet = null;
			base.UnloadComponentGfxContent();
		}

		protected override bool DrawSelf(GameTime time, SpriteBatchManager manager)
		{
			var frames = sheet != null ? sheet.GetFrames() : null;
			if (frames == null || frames.Length == 0)
				return false;
			SpriteFrame frame = frames[0];
			var part = frame.sourceRectangle;
			part.Width = (int)(part.Width * numeric.Fraction);
			if (part.Width <= 0)
				return false;
			return manager.Draw(sheet.Texture,
				new RectangleF(renderParams.worldPosition.X, renderParams.worldPosition.Y, part.Width, part.Height), part,
				renderParams.origin - new Vector2D(frame.offset.X, frame.offset.Y), renderParams.worldTransform,
				renderParams.worldColor);
		}
	}
}
