/*
 * Wraps a native view as a scene object. The view is reference-counted while held and is
 * initialized and deinitialized together with the object. It is resized to the object's world
 * bounding rectangle whenever the model's general or transform state is dirty.
 */
#region Using Statements

using System;

using Evtero.Content;

#endregion

namespace Evtero.Scene
{
    public class NativeViewSceneObject : SceneObject
    {
        private INativeView     _nativeView;

        public NativeViewSceneObject()
            : base()
        {
        }

		public NativeViewSceneObject(Game game, IContentManager manager)
			: base(game, manager)
		{
		}

		public NativeViewSceneObject(Game game, IContentManager manager, INativeView view)
			: base(game, manager)
		{
            this.NativeView = view;
		}

        public INativeView NativeView
        {
            get { return _nativeView; }

            set
            {
                // The previous view's reference is released and a reference to the new one is
                // taken. A view assigned after the object is already initialized is initialized
                // here, because Initialize will not run again for it.
                IDisposableExtension.Release(_nativeView);
                _nativeView = value;
                IDisposableExtension.AddReference(_nativeView);
                if(_nativeView != null  &&  IsInitialized)
                    _nativeView.Initialize();
            }
        }

		#region SceneObject overrides

		public override void Initialize()
		{
			// The view is initialized before the base class, and Deinitialize likewise handles the
			// view before the base.
			if(_nativeView != null)
                _nativeView.Initialize();

			base.Initialize();
		}

		public override void Deinitialize()
		{
            if(_nativeView != null)
                _nativeView.Deinitialize();

			base.Deinitialize();
		}

		#endregion

        #region Update

		protected override void UpdateSelf(GameTime time)
		{
			base.UpdateSelf(time);

			// base.UpdateSelf runs first. The rectangle is recomputed only when the General or
			// Transform flag is set, so frames without those changes skip the work.
			if(_nativeView != null  &&
               (Model.Dirty & (SceneObjectModel.DirtyFlags.General | SceneObjectModel.DirtyFlags.Transform)) != 0)
			{
				RectangleF	boundingRect;

				// Combines world position, origin, local bounding rect and world transform into
				// the rectangle handed to the native view.
				RectangleF.BoundingRectangle(Model.worldPosition, Model.origin, Model.boundingRect, Model.worldTransform,
                                             out boundingRect);
				this.NativeView.SetRectangle(boundingRect);
			}
		}

        #endregion

        #region IDisposable implementation

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if(disposing)
            {
                // Releases the reference taken in the NativeView setter, only on explicit
                // disposal.
                IDisposableExtension.Release(_nativeView);
            }
        }

        #endregion
    }
}
