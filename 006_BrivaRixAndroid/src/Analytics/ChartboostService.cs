/*
 * Wraps the Chartboost SDK's activity lifecycle and interstitial ads behind an IsEnabled switch.
 * OnCreate must run first: it sets IsEnabled only when both the app ID and the signature are
 * non-empty, then creates and configures the shared SDK instance. Every other method returns at
 * once when disabled. Each SDK call sits in a try block, so its exceptions are logged and
 * swallowed.
 */
using System;
using Android.App;
using Com.Chartboost.Sdk;
using NLog;

namespace BrivaRix.Android.Analytics {
	public class ChartboostService {
		private static readonly Logger Log = LogManager.GetCurrentClassLogger();
		private Chartboost _chartboost;

		public bool IsEnabled { get; set; }

		public void OpenSession() {
			if (!IsEnabled) {
				return;
			}

			try {
				_chartboost.StartSession();
			} catch (Exception ex) {
				Log.ErrorException("OpenSession", ex);
			}
		}

		public void OnStop(Activity activity) {
			if (!IsEnabled) {
				return;
			}

			try {
				_chartboost.OnStop(activity);
			} catch (Exception ex) {
				Log.ErrorException("OnStop", ex);
			}
		}

		public void OnStart(Activity activity) {
			if (!IsEnabled) {
				return;
			}

			try {
				_chartboost.OnStart(activity);
				// A session is opened on each start, after the SDK has been given the activity.
				OpenSession();
			} catch (Exception ex) {
				Log.ErrorException("OnStart", ex);
			}
		}

		public void OnDestroy(Activity activity) {
			if (!IsEnabled) {
				return;
			}

			try {
				_chartboost.OnDestroy(activity);
			} catch (Exception ex) {
				Log.ErrorException("OnDestroy", ex);
			}
		}

		public bool OnBackPressed() {
			if (!IsEnabled) {
				return false;
			}

			try {
				// The SDK's answer is passed through; false is returned when the service is
				// disabled or the call throws.
				return _chartboost.OnBackPressed();
			} catch (Exception ex) {
				Log.ErrorException("OnBackPressed", ex);
				return false;
			}
		}

		public void ShowAds() {
			if (!IsEnabled) {
				return;
			}

			try {
				// OnCreate can fail after IsEnabled is already true, leaving no instance; this
				// check then skips the ad.
				if (_chartboost != null) {
					_chartboost.ShowInterstitial();
				}
			} catch (Exception ex) {
				Log.ErrorException("ShowAds", ex);
			}
		}

		public void OnCreate(Activity activity, string appId, string appSignature) {
			IsEnabled = !string.IsNullOrEmpty(appId) && !string.IsNullOrEmpty(appSignature);
			if (!IsEnabled) {
				return;
			}

			try {
				_chartboost = Chartboost.SharedChartboost();
				_chartboost.AppID = appId;
				_chartboost.AppSignature = appSignature;
				_chartboost.ImpressionsUseActivities = true;
				_chartboost.OnCreate(activity, appId, appSignature, null);
			} catch (Exception ex) {
				Log.ErrorException("OnCreate", ex);
			}
		}
	}
}
