using System.Collections.Generic;
using System.Linq;
using BrivaRix.Common;
using BrivaRix.Common.Notifications;
using Com.Galmeria;
using Evtero.Android;
using Slots.Android.Notifications;
using Slots.Common;
using Slots.Common.Authentication;
using Slots.Common.Config;
using Slots.Common.DeviceInfo;
using Slots.Common.Events;

namespace BrivaRix.Android {
	/// <summary>
	/// Push messages and the inbox through the Galmeria SDK. The SDK is set up with the keys of
	/// the dynamic config; initialization completes when the device is registered for pushes
	/// (the PUSH_REGISTERED broadcast with its token), at once if the SDK is already registered.
	/// </summary>
	public class AndroidGalmeriaService : GalmeriaServiceBase, IListener<RemoteNotificationsRegisteredEvent> {
		private const string SdkKeyName = "other:android_galmeria_sdk_key";
		private const string SecretKeyName = "other:android_galmeria_secret_key";

		private readonly AndroidActivity _activity;
		private bool _notificationsEnabled;

		public AndroidGalmeriaService(AndroidActivity activity,
		                              UserService userService,
		                              IEventAggregator eventAggregator,
		                              DynamicConfig config,
		                              UserSettings userSettings,
		                              CompatibilityManager compatibilityManager)
			: base(userService, eventAggregator, config, userSettings, compatibilityManager) {
			_activity = activity;
			// The SDK follows the activity, so it knows when the app is in front.
			_activity.Starting += GalmeriaService.OnStart;
			_activity.Stopping += GalmeriaService.OnStop;
			SetServiceEnabled(true);
		}

		public override string SupplierToken {
			get { return Config.Get<string>(SdkKeyName); }
		}

		protected override string SecretKey {
			get { return Config.Get<string>(SecretKeyName); }
		}

		protected override void BeginInitialization(bool notificationsEnabled) {
			_notificationsEnabled = notificationsEnabled;
			Configuration.AppSDKKey = SupplierToken;
			Configuration.AppSecretKey = SecretKey;
			// A tap on a push opens the game's activity.
			Configuration.PushOpenActivity = NotificationConstants.GetNotificationIntentClass(_activity);
			GalmeriaService.Setup(_activity.ApplicationContext, new GalmeriaConfiguration());

			if (GalmeriaService.IsReady) {
				CompleteInitialization(notificationsEnabled, GalmeriaManager.DeviceID);
			}
		}

		void IListener<RemoteNotificationsRegisteredEvent>.Handle(RemoteNotificationsRegisteredEvent message) {
			Log.Debug("Galmeria: device registered for pushes");
			CompleteInitialization(_notificationsEnabled, message.DeviceToken);
		}

		protected override int GetNumberOfUnreadMessages() {
			return GalmeriaService.UnreadMessages;
		}

		protected override void ShowInbox() {
			GalmeriaService.ShowInbox();
		}

		/// <summary>
		/// The SDK keeps its inbox up to date from the pushes; a refresh tells the game the count
		/// it has now.
		/// </summary>
		protected override void RefreshInbox() {
			OnUnreadMessagesChanged();
		}

		/// <summary>
		/// A push that carries a rich message opens the game with hasMessage set; the message is
		/// in the inbox.
		/// </summary>
		protected override void ShowPendingRichMessage() {
			var intent = _activity.Intent;
			if (intent != null && intent.GetBooleanExtra("hasMessage", false)) {
				GalmeriaService.ShowInbox();
			}
		}

		protected override string[] GetDeviceTags() {
			var tags = GalmeriaService.DeviceTags;
			return tags != null ? tags.ToArray() : new string[0];
		}

		protected override bool UpdateDeviceTags(string[] tagsToAdd, string[] tagsToRemove) {
			var added = tagsToAdd.Length == 0 || GalmeriaService.AddTagsToDevice(tagsToAdd.ToList());
			var removed = tagsToRemove.Length == 0 || GalmeriaService.RemoveTagsFromDevice(tagsToRemove.ToList());
			return added && removed;
		}

		protected override string GetDeviceAlias() {
			return GalmeriaService.DeviceAlias;
		}

		protected override bool UpdateDeviceAlias(string alias) {
			return GalmeriaService.SetDeviceAlias(alias);
		}

		protected override void UpdateDeviceCustomFields(Dictionary<string, string> fields) {
			foreach (var field in fields) {
				if (!GalmeriaService.SetCustomField(field.Key, field.Value)) {
					Log.Warn("Galmeria: failed to set the custom field {0}", field.Key);
				}
			}
		}

		/// <summary>The SDK's settings are its static members; the object only hands them over.</summary>
		private class GalmeriaConfiguration : Configuration {
		}
	}
}
