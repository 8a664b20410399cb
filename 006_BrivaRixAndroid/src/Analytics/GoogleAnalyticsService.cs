/*
 * Sends analytics hits to a Google Analytics tracker whose ID comes from dynamic config. Each Log
 * method builds one hit with MapBuilder and sends it at once, with timings, errors, screens,
 * events and social actions each mapped to their own hit type. The device user agent is read once
 * at construction and sent only when ReportUserAgent is called.
 */
using System;
using Android.Content;
using Android.Webkit;
using BrivaRix.Common;
using Com.Google.Analytics.Tracking.Android;
using Slots.Common;
using Slots.Common.Analytics;
using Slots.Common.Config;

namespace BrivaRix.Android.Analytics {
	public class GoogleAnalyticsService : IAnalyticsService {
		private static readonly AnalyticsEvent UserAgent = new AnalyticsEvent("Device", "UserAgent");

		private readonly Tracker _tracker;
		private readonly string _userAgent;

		public GoogleAnalyticsService(Context ctx, DynamicConfig dynamicConfig) {
			var trackingId = dynamicConfig.Get<string>("other:google_ga_tracking_id");
			
			// The WebView is created through the dispatcher's game-thread call, and its user-agent
			// string is kept for ReportUserAgent.
			_userAgent = Static.Dispatcher.ToGameThread(() => new WebView(ctx).Settings.UserAgentString);

			_tracker = GoogleAnalytics.GetInstance(ctx).GetTracker(trackingId);
		}

		public void LogTiming(TimeSpan time, string category, string variable, string label) {
			// Milliseconds are truncated to a whole number, so 1500.9 ms is sent as 1500.
			var view = MapBuilder.CreateTiming(category, new Java.Lang.Long((long)time.TotalMilliseconds),
			                                   variable, label)
				.Build();
			_tracker.Send(view);
		}

		public void LogError(string message) {
			var ev = MapBuilder
				.CreateException(message, new Java.Lang.Boolean(false)).Build();

			_tracker.Send(ev);
		}

		public void LogException(Exception ex) {
			LogError(ex.ToString());
		}

		public void LogFatalException(Exception ex) {
			var ev = MapBuilder
				.CreateException(ex.ToString(), new Java.Lang.Boolean(true)).Build();

			_tracker.Send(ev);
		}

		public void LogScreen(string screen) {
			// The screen name is set on the tracker itself, so it must be set before the app-view
			// hit is sent, and it stays on the tracker for later hits.
			_tracker.Set(Fields.ScreenName, screen);
			var view = MapBuilder.CreateAppView().Build();
			_tracker.Send(view);
		}

		public void LogEvent(AnalyticsEvent aEvent) {
			LogEvent(aEvent, string.Empty);
		}

		public void LogEvent(AnalyticsEvent aEvent, string label) {
			LogEvent(aEvent, label, 0);
		}

		public void LogEvent(AnalyticsEvent aEvent, string label, int value) {
			var ev = MapBuilder
				.CreateEvent(aEvent.Category,
				             aEvent.Name,
				             label,
				             new Java.Lang.Long(value)).Build();

			_tracker.Send(ev);
		}

		public void LogSocial(AnalyticsEvent aEvent, string target) {
			var ev = MapBuilder
				.CreateSocial(aEvent.Category,
				              aEvent.Name,
				              target).Build();

			_tracker.Send(ev);
		}

		public void SetVariable(int index, string value) {}

		public void ReportUserAgent() {
			LogEvent(UserAgent, _userAgent);
		}
	}
}
