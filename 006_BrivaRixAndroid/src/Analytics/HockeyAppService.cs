/*
 * Registers HockeyApp crash reporting with automatic upload, then hooks the Android runtime, the
 * app domain and the task scheduler so that unhandled exceptions are recorded. Android and
 * app-domain exceptions go through StoreException, which picks a trace path by whether the game is
 * still alive. Unobserved task exceptions are only logged as fatal.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Android.App;
using Android.Runtime;
using BrivaRix.Common;
using Net.Hockeyapp.Android;
using NLog;
using Evtero;
using Slots.Common.Analytics;

namespace BrivaRix.Android.Analytics {
	public static class HockeyAppService {
		private static readonly Logger Log = LogManager.GetCurrentClassLogger();

		public static void Initialize(global::Android.App.Activity activity, string hockeyAppId) {
			var manager = new AutosendCrashManagerListener();
			CrashManager.Register(activity, hockeyAppId, manager);
			TraceWriter.InitializeConstants();

			AndroidEnvironment.UnhandledExceptionRaiser += (sender, args) => {
				StoreException(args.Exception);
				// Marking the exception handled stops the Android runtime from treating it as
				// unhandled.
				args.Handled = true;
			};

			AppDomain.CurrentDomain.UnhandledException += (sender, args) => {
				StoreException(args.ExceptionObject);
			};

			TaskScheduler.UnobservedTaskException += (sender, args) => {
				Log.FatalException("TaskScheduler.UnobservedTaskException", args.Exception);
			};
		}

		private static void StoreException(object exceptionObject) {
			var exception = exceptionObject as Exception;
			if (exception != null) {
                var game = BrivaRix.Common.Static.Game;
                if (game == null || game.IsDisposed) {
					// Once the game is missing or disposed, Java exceptions are wrapped in
					// AfterGameDisposeException and traced. Other exceptions are written by the
					// Google Analytics crash handler, and then the process is killed.
					if (exception is Java.Lang.Exception) {
						TraceWriter.WriteTrace(new AfterGameDisposeException(exception), true, false, null);
					} else {
						GoogleAnalyticsCrashHandler.WriteTrace(exception);
						Process.GetCurrentProcess().Kill();
						Environment.Exit(10);
					}
				} else {
					TraceWriter.WriteTrace(exception, true, true, null);
				}
			} else if(exceptionObject != null) {
				TraceWriter.WriteTrace(exceptionObject, true, true, null);
			}
		}

		private class AutosendCrashManagerListener : CrashManagerListener {
			public override bool IgnoreDefaultHandler() {
				return true;
			}

			public override bool ShouldAutoUploadCrashes() {
				return true;
			}
		}
	}

	public class AfterGameDisposeException : System.Exception {
		public AfterGameDisposeException(System.Exception exception) : base("Exception is thrown after game was disposed", exception){}
	}
}
