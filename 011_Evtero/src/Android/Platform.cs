using System;

using Evtero.Android.Audio;
using Evtero.Android.Content;
using Evtero.Android.Input;
using Evtero.Audio;
using Evtero.Content;
using Evtero.Graphics;
using Evtero.Input;
using Evtero.Internal.Audio.OpenSL;
using Evtero.Internal.OpenGL;
using Evtero.Storage;

namespace Evtero.Android {
	/// <summary>
	/// The Android device as the game sees it. Initialize puts a game view into the activity's
	/// window and makes what the game runs on; Initialized is raised on the view's GL thread (the
	/// game thread) each time its surface is ready and the graphics device with it.
	/// </summary>
	public class Platform : IPlatform, IDisposable {
		readonly AndroidActivity activity;
		readonly AndroidInitOptions options=new AndroidInitOptions();
		Window window;
		GLView view;
		AndroidGraphicsAdapter adapter;
		OpenGL20GraphicsDevice device;
		GameThreadEnvironment gameThread;
		FileSystem fileSystem;
		IOpenSLHelper slHelper;
		AndroidAudioManager audioManager;
		AndroidContentProviderFactory contentProviderFactory;
		AndroidTouchPanel touchPanel;
		AndroidInputManager inputManager;
		bool disposed;
		
		public event Action Initialized;
		
		public Platform(AndroidActivity activity) {
			this.activity=activity;
		}
		
		/// <summary>
		/// Read by Initialize: set them before.
		/// </summary>
		public AndroidInitOptions InitOptions	{ get { return options; } }
		public AndroidActivity Activity			{ get { return activity; } }
		public GLView View						{ get { return view; } }
		public IWindow Window					{ get { return window; } }
		public IThreadEnvironment GameThreadEnvironment	{ get { return gameThread; } }
		public IGraphicsAdapter DefaultGraphicsAdapter	{ get { return adapter; } }
		public IGraphicsDevice GraphicsDevice	{ get { return device; } }
		public IFileSystem FileSystem			{ get { return fileSystem; } }
		public AudioManager AudioManager		{ get { return audioManager; } }
		public IContentProvidersFactory ContentProviderFactory	{ get { return contentProviderFactory; } }
		public ITouchPanel TouchPanel			{ get { return touchPanel; } }
		public IInputManager InputManager		{ get { return inputManager; } }
		
		public void Initialize() {
			// The window asks for its features before the view becomes its content.
			window=new Window(activity, options);
			view=new GLView(activity, options);
			window.SetView(view);
			
			adapter=new AndroidGraphicsAdapter(activity);
			adapter.SetView(view);
			// Made before the device, so the game thread is known when the device is ready.
			gameThread=new GameThreadEnvironment(adapter);
			device=new OpenGL20GraphicsDevice(adapter);
			device.DeviceReady+=OnDeviceReady;
			
			fileSystem=new FileSystem(activity);
			slHelper=new OpenSLHelper(options.SoundSources);
			audioManager=new AndroidAudioManager(this, slHelper);
			contentProviderFactory=new AndroidContentProviderFactory();
			touchPanel=new AndroidTouchPanel(gameThread);
			inputManager=new AndroidInputManager(activity, view);
		}
		
		void OnDeviceReady() {
			if(Initialized!=null)
				Initialized();
		}
		
		/// <summary>
		/// Ends the view's GL thread first, so no frame runs while the rest goes.
		/// </summary>
		public void Dispose() {
			if(disposed)
				return;
			disposed=true;
			if(window!=null) {
				window.Dispose();
				device.DeviceReady-=OnDeviceReady;
				device.Dispose();
				audioManager.Dispose();
				slHelper.Cleanup();
				fileSystem.Dispose();
			}
		}
	}
}
