/*
 * Fills in GalmeriaServiceBase for the Amazon build with members that do no notification work. The
 * tokens and key return empty strings, the unread count is zero, and the inbox, initialization,
 * rich-message and custom-field hooks are empty. Tags come back as an empty array, and only the
 * alias has a value, taken from the base class's LocalAlias.
 */
using System.Collections.Generic;
using BrivaRix.Android.Amazon.HeroWidgets;
using BrivaRix.Common;
using BrivaRix.Common.Notifications;
using Slots.Common;
using Slots.Common.Authentication;
using Slots.Common.Config;
using Slots.Common.DeviceInfo;

namespace BrivaRix.Android {
	public class AmazonGalmeriaService : GalmeriaServiceBase {
		public AmazonGalmeriaService(UserService userService,
		                            IEventAggregator eventAggregator,
		                            DynamicConfig config,
		                            UserSettings userSettings,
		                            CompatibilityManager compatibilityManager)
			: base(userService, eventAggregator, config, userSettings, compatibilityManager) {}

		public override string SupplierToken {
			get { return string.Empty; }
		}

		protected override string SecretKey {
			get { return string.Empty; }
		}

		protected override string GetDeviceToken() {
			return string.Empty;
		}

		protected override int GetNumberOfUnreadMessages() {
			return 0;
		}

		protected override void ShowInbox() {
		}
		
		protected override void RefreshInbox() {
		}

		protected override void BeginInitialization(bool notificationsEnabled) {
		}


		protected override void ShowPendingRichMessage() {
		}

		protected override string[] GetDeviceTags() {
			return new string[0];
		}

		/// <summary>
		/// Reports success to the base class even though no tags are changed.
		/// </summary>
		protected override bool UpdateDeviceTags(string[] tagsToAdd, string[] tagsToRemove) {
			return true;
		}

		protected override string GetDeviceAlias() {
			return LocalAlias;
		}

		/// <summary>
		/// Likewise reports success without storing the alias, so GetDeviceAlias keeps returning
		/// LocalAlias.
		/// </summary>
		protected override bool UpdateDeviceAlias(string alias) {
			return true;
		}

		protected override void UpdateDeviceCustomFields(Dictionary<string, string> fields) {
		}
	}
}
