/*
 * Links an Android activity window to a GLView frame loop. SetView must come before Run, because
 * Run subscribes to the view's events and starts the loop. Update and render ticks are passed on
 * to the UpdateFrame and RenderFrame events only while the drawing surface is valid. Pause and
 * Resume go straight to the view, and Dispose detaches the view from its parent before disposing
 * it.
 */
using System;

using Android.App;
using Android.Views;

using OpenTK;
using OpenTK.Platform;

namespace Evtero.Android {
	internal sealed class Window : IWindow {
		uint rateDivider;
		GLView view;
		Activity activity;
		
		public Window(Activity activity, PlatformInitOptions options) {
			rateDivider=options.RefreshRateDivider;
			this.activity=activity;
			// Android requires RequestFeature before content is set, so it runs here, ahead of
			// SetView.
			activity.Window.RequestFeature(WindowFeatures.NoTitle);
		}
		
		public void SetView(GLView view) {
			this.view=view;
			activity.SetContentView(this.view);
		}
		
		public Activity Activity	{ get { return activity; } }
		
		private void OnUpdateFrame(object sender, FrameEventArgs args) {
			// Frames are skipped while the surface is invalid, for example between pause and
			// resume, and once the game has let go of the window while a frame was on its way.
			var update=UpdateFrame;
			if(this.view.Holder.Surface.IsValid && update!=null)
				update();
		}
		private void OnRenderFrame(object sender, FrameEventArgs args) {
			// Copying the delegate to a local keeps an unsubscribe between the check and the call
			// from leaving it null.
			var render=RenderFrame;
			if(this.view.Holder.Surface.IsValid && render!=null)
				render();
		}

		public void Run() {
			view.UpdateFrame+=OnUpdateFrame;
			view.RenderFrame+=OnRenderFrame;
			
			// The divider lowers the target rate; for example, a divider of 2 gives 30 frames per
			// second.
			view.Run(60.0f/rateDivider);
		}
		public void Pause() {
			view.Pause();
		}
		public void Resume() {
			view.Resume();
		}
		public event Action UpdateFrame;
		public event Action RenderFrame;
		public uint RefreshRateDivider { get { return rateDivider; } }

		/// <summary>
		/// The property is write-only: true adds the window flag and false clears it.
		/// </summary>
		public bool KeepScreenOn	{ set {
				if(value) activity.Window.AddFlags(WindowManagerFlags.KeepScreenOn);
				else activity.Window.ClearFlags(WindowManagerFlags.KeepScreenOn);
			}
		}
		public bool Fullscreen {
			set {
				if(value) activity.Window.AddFlags(WindowManagerFlags.Fullscreen);
				else activity.Window.ClearFlags(WindowManagerFlags.Fullscreen);
			}
		}

		public void Dispose() {
			ViewGroup parent=view.Parent as ViewGroup;
			if(parent!=null)
				parent.RemoveView(view);

			view.Dispose();
		}
	}
}
