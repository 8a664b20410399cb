using System;
using System.Linq;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Media;

using Evtero;
using Evtero.Android.Input;

namespace Evtero.Android {
	/// <summary>
	/// Base activity for a game: derived classes supply init options and the game; lifecycle
	/// callbacks are forwarded as events and folded into a two-bit activity state.
	/// </summary>
	public abstract class AndroidActivity : Activity, AudioManager.IOnAudioFocusChangeListener, IKeyEventListenerHolder {
		
		public event Action<Bundle> Creating;
		public event Action Starting;
		public event Action Stopping;
		public event Action Destroying;
		public event Action<Bundle> SavingInstanceState;
		public event Action<ActivityResult> ActivityResulting;
		public event Action<AudioFocus> AudioFocusChanged;
		public event Action<GameState> ApplicationStateChanged;
		
		protected Game application;
		protected Platform platform;//could be IPlatfom
		protected Bundle lastBandle;
		protected ActivityResult actResult;
		/// <summary>
		/// Bit 1 is set while resumed (OnResume to OnPause), bit 2 while the window has focus;
		/// rendering runs only when both are set (value 3).
		/// </summary>
		protected int activityState;
		protected AudioManager audioManager;
	
		public abstract void SetupOptions(AndroidInitOptions options);
		public abstract Game CreateGame();
		
		public Platform Platform	{ get { return platform; } }
		
		//it's called when an underlying platform is initialized
		protected void OnPlatformInitialized() {
			// The game is created and run once; a second Initialized notification does nothing.
			if(application==null)
			{
				application=CreateGame();
				application.Run();
			}
		}
		
		public Bundle LastBundle		{ get { return lastBandle; } }
		public ActivityResult LastActivityResult	{ get { return actResult; } }
		public IKeyEventListener KeyListener		{ get; set; }
		
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			
			//initialized platform
			platform=new Platform(this);
			// Options must be filled in before Initialize, which reads them.
			SetupOptions(platform.InitOptions);
			//start init
			platform.Initialized+=OnPlatformInitialized;
			platform.Initialize();

			//init sound
			audioManager=(AudioManager)ApplicationContext.GetSystemService(Context.AudioService);
			// Focus is requested for the music stream and released in OnDestroy; later focus
			// changes arrive through OnAudioFocusChange.
			audioManager.RequestAudioFocus(this, Stream.Music, AudioFocus.Gain);
			//init keys
			TakeKeyEvents(true);
			
			if(Creating!=null)
				Creating(bundle);
		}
		
		protected override void OnStart()
		{
			base.OnStart();
			
			if(Starting!=null)
				Starting();
		}
		
		protected override void OnStop()
		{
			base.OnStop();
			
			if(Stopping!=null)
				Stopping();
		}
		
		protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
		{
			base.OnActivityResult(requestCode, resultCode, data);
			//save the last activity result for future use
			actResult.ResultCode=resultCode;
			actResult.RequestCode=requestCode;
			actResult.Data=data;
			
			if(ActivityResulting!=null)
				ActivityResulting(actResult);
			
		}
		
		protected override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
			
			//can be used for save UI controls state, options and other things
			if(SavingInstanceState!=null)
				SavingInstanceState(outState);
		}
		
		//check process and render state
		public override void OnWindowFocusChanged(bool hasFocus)
		{
			base.OnWindowFocusChanged(hasFocus);
			
			// Focus only toggles bit 2; on its own it can make the state active, but losing focus
			// while resumed neither pauses nor raises an event.
			if(hasFocus)
				activityState|=2;
			else
				activityState&=~2;
			
			UpdateActivityState(activityState);
		}
		
		protected override void OnResume()
		{
			base.OnResume();
			
			activityState|=1;
			UpdateActivityState(activityState);

			//this code need to fix black screen on HTC phones after alt+tab, only on some SDK versions (or complex views)
			int[] ARR_SDK_BACK={(int)BuildVersionCodes.HoneycombMr2, (int)BuildVersionCodes.IceCreamSandwichMr1}; 
			// Hiding and showing the view again forces a redraw on these two SDK levels, and only
			// when the view is already visible.
			if(ARR_SDK_BACK.Contains((int)Build.VERSION.SdkInt) && this.Platform.View.Visibility==ViewStates.Visible)
			{
				this.Platform.View.Visibility=ViewStates.Invisible;
				this.Platform.View.Visibility=ViewStates.Visible;
			}
		}
		
		protected override void OnPause()
		{
			base.OnPause();
			
			// Clearing the resumed bit always takes the paused branch, whatever the focus bit
			// holds.
			activityState&=~1;
			UpdateActivityState(activityState);
		}

		protected override void OnDestroy()
		{
			//quiting
			if(ApplicationStateChanged!=null)
				ApplicationStateChanged(GameState.Destroyed);
			
			//release sound
			audioManager.AbandonAudioFocus(this);
			
			if(Destroying!=null)
				Destroying();
			
			//release the game
			if(application!=null)	application.Dispose();
			//release platform
			platform.Dispose();
			
			//release all what native layer 
			base.OnDestroy();
		}
		
		protected void UpdateActivityState(int activityState)
		{
			// Active needs both bits; with only the resumed bit set (not yet focused) neither
			// branch runs and the state stays as it was.
			if(activityState==(1|2)) {//activity has main state, ready to start graphic rendering
				if(ApplicationStateChanged!=null) 	//and app state start as Active
					ApplicationStateChanged(GameState.Active);
				
				if(application!=null)	//start application thread
					application.Resume();
			}
			else if((activityState&1)==0) {//paused
				if(ApplicationStateChanged!=null) 	//and app state start as Paused
					ApplicationStateChanged(GameState.Paused);
				
				if(application!=null)	//stop application thread
				{
					// The soft keyboard is hidden before the game thread pauses.
					application.Platform.InputManager.HideSoftInput();
					application.Pause();
				}
			}
		}
		
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				//release all managed resource
				application.Dispose();
				platform.Dispose();
			}
			
			//release all unmanaged
			base.Dispose(disposing);
		}

		//on screen input
		public override bool OnTouchEvent(MotionEvent e)
		{
			AndroidTouchPanel input=platform.TouchPanel as AndroidTouchPanel;
			input.OnTouchEvent(e);
			return true;
		}
		
		//hardware input
		public override bool DispatchKeyEvent(KeyEvent e)
		{
			// Key events flagged as coming from the system skip the listener; a listener that
			// returns false lets normal dispatch go on.
			if(KeyListener!=null && (e.Flags&KeyEventFlags.FromSystem)==0
			   && KeyListener.HandleKeyEvent(e))
				return true;
			
			return base.DispatchKeyEvent(e);
		}
		
		public void OnAudioFocusChange(AudioFocus focusChange)
		{
			if(AudioFocusChanged!=null)
				AudioFocusChanged(focusChange);
		}
	}
}
