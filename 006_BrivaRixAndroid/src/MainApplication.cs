/*
 * Sets up the Android application so that uncaught exceptions on any thread go to
 * MainUncaughtExceptionHandler before normal startup runs.
 */
using System;

using Android.App;
using Android.Runtime;
using Java.Lang;

namespace BrivaRix.Android
{
	[Application(Label = "BrivaRix", Icon = "@drawable/icon", Name = "com.telrania.lantavexcasino.BrivaRixApplication")]
	public class MainApplication : global :: Android.App.Application
	{
		/// <summary>
		/// The Android runtime uses this constructor to wrap the existing Java object.
		/// </summary>
		public MainApplication (IntPtr javaReference, JniHandleOwnership transfer): base (javaReference, transfer)
		{
		}

		public override void OnCreate ()
		{
			Thread.DefaultUncaughtExceptionHandler = new MainUncaughtExceptionHandler (this);
			// A per-thread handler takes precedence over the default one, so the current thread is
			// given its own as well.
			Thread.CurrentThread ().UncaughtExceptionHandler = new MainUncaughtExceptionHandler (this);
			base.OnCreate ();	
		}

		public MainActivity MainActivity { get; set; }
	}
}
