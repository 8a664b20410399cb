/*
 * Draws this object's inherited scene content into an off-screen texture rather than the screen,
 * and exposes that texture as produced content. Each update it adds itself to the game's
 * render-target pass so that the pass can call Render. Render saves the device's viewport and
 * coordinate system, points the device at the texture, draws, then restores both values. The
 * texture is created on the graphics context at content load and announced through ContentReady.
 * The ordinary Draw does nothing, so nothing is painted in the normal pass.
 */
using System;
using Evtero.Scene;
using Evtero.Graphics;
using Evtero;
using Evtero.Content;

namespace Evtero.Scene
{
	public class RenderTargetSceneObject : SceneObject, IContentProducer<Texture2D>, IRenderable
	{
		#region Private Parameters
		private readonly SpriteBatchManager _manager;
		private Rectangle _oldViewPort;
		private Rectangle _oldCoordinateSystem;
		private RenderTarget2D _renderTarget;
		#endregion
		
		#region Property map
		
		private static readonly PropertyMap propertyMap = ReflectComponent.CreatePropertyMap<RenderTargetSceneObject>();
		
		protected override PropertyMap GetPropertyMap()
		{
			return propertyMap;
		}
		
		/// <summary>
		/// Exposes the size, coordinate system and alpha mode by name; Premultiplied defaults to
		/// true, matching the constructor.
		/// </summary>
		protected override void RegisterProperties(PropertyMap map)
		{
			map.Register<RenderTargetSceneObject,Rectangle>("CoordinateSystem",
				(o,v)=>o.CoordinateSystem=v,o=>o.CoordinateSystem,default(Rectangle));
			map.Register<RenderTargetSceneObject,int>("Width",
				(o,v)=>o.Width=v,o=>o.Width,0);
			map.Register<RenderTargetSceneObject,int>("Height",
				(o,v)=>o.Height=v,o=>o.Height,0);
			map.Register<RenderTargetSceneObject,bool>("Premultiplied",
				(o,v)=>o.Premultiplied=v,o=>o.Premultiplied,true);
			
			base.RegisterProperties(map);
		}
		#endregion
		
		#region Constructors
		
		public RenderTargetSceneObject()
		{
		}
		
		public RenderTargetSceneObject(Game game, IContentManager manager) : base(game,manager)
		{
			_manager=new SpriteBatchManager(game.RenderSupport);
			Premultiplied=true;
		}
		
		public event Action<Texture2D> ContentReady;
		
		#endregion
		
		#region Properties
		
		public Texture2D Content { get { return _renderTarget; } }
		public RenderTarget2D RenderTarget { get { return _renderTarget; } }
		public Rectangle CoordinateSystem { get; set; }
		public bool Premultiplied { get; set; }
		public int Width { get; set; }
		public int Height { get; set; }
		#endregion
		
		public override void Deinitialize()
		{
			Game.RenderTargetPass.Remove(this);
			base.Deinitialize();
		}
		
		public override void Update(GameTime time, 
			SceneObjectModel pSceneModel,
			ImageAdjustModel pImageModel,
			ModelCollection pCustomModels)
		{
			// Passing null computes world values as if this object were a root, ignoring the
			// parent models passed in.
			if (Model.Dirty!=SceneObjectModel.DirtyFlags.None)
				Model.CalculateWorldParams(null);
			if (ImageModel.Dirty)
				ImageModel.CalculateWorldParams(null);
			processedCustomModels=pCustomModels;
			UpdateInOrder(time);
			// Dirty flags are cleared only after UpdateInOrder, so the updates inside it still see
			// them set.
			Model.Dirty=SceneObjectModel.DirtyFlags.None;
			ImageModel.Dirty=false;
		}
		
		#region Component methods
		protected override void UpdateSelf(GameTime time)
		{
			base.UpdateSelf(time);
			// Registration repeats on every update; Deinitialize removes it.
			Game.RenderTargetPass.Add(this);
		}
		
		protected override
		void LoadComponentGfxContent()
		{
			// Width and Height must be set before this runs; subscribers get the texture on the
			// graphics context.
			ContextMarshaller.Marshal(Game, () =>
			{
				_renderTarget=GraphicsDevice.CreateRenderTarget<RenderTarget2D>(Width,Height,Premultiplied);
				if (ContentReady!=null)
					ContentReady(_renderTarget);
			});
			base.LoadComponentGfxContent();
		}
		
		protected override
		void UnloadComponentGfxContent()
		{
			_renderTarget.Dispose();
			base.UnloadComponentGfxContent();
		}
		#endregion
		public void Render(GameTime time)
		{
			// Saved so the state can be restored after drawing into the texture.
			_oldViewPort=GraphicsDevice.ViewPort;
			_oldCoordinateSystem=GraphicsDevice.CoordinateSystem;
			
			GraphicsDevice.SetRenderTarget(_renderTarget);
			GraphicsDevice.ViewPort=new Rectangle(0,0,Width,Height);
			// Flips the vertical axis: a system of (0,0,800,600) becomes (0,600,800,-600).
			GraphicsDevice.CoordinateSystem=new Rectangle(CoordinateSystem.X,CoordinateSystem.Y+CoordinateSystem.Height,CoordinateSystem.Width,-CoordinateSystem.Height);
			GraphicsDevice.Clear(Color.Transparent);
			
			_manager.Begin();
			_manager.PushStates(Effect,BlendState,SamplerState,RasterizeState,StencilState);
			base.Draw(time,_manager);
			_manager.End();
			
			GraphicsDevice.SetRenderTarget(null);
			GraphicsDevice.ViewPort=_oldViewPort;
			GraphicsDevice.CoordinateSystem=_oldCoordinateSystem;
		}
		/// <summary>
		/// Left empty because output goes to the texture in Render.
		/// </summary>
		public override void Draw(GameTime time, SpriteBatchManager manager)
		{
		}
	}
}
