/*
 * Holds intent action and class names written with a package placeholder. Each is resolved to the
 * running app's package at call time, so the same constants work under any package name.
 */
using Android.Content;

namespace Slots.Android.Notifications
{
	public static class NotificationConstants
	{
		#region Public Constants

		public const string IntentPushRegistered = "@PACKAGE_NAME@.intent.PUSH_REGISTERED";
		public const string IntentPushMessage = "@PACKAGE_NAME@.intent.PUSH_RECEIVED";
		public const string IntentRefreshInbox = "@PACKAGE_NAME@.intent.REFRESH_INBOX";
		public const string NotificationIntentClass = "@PACKAGE_NAME@.BrivaRix";

		#endregion

		public static string GetIntentPushRegistered(Context context)
		{
			// For package "x.y", this gives "x.y.intent.PUSH_REGISTERED"; every occurrence of the
			// placeholder is replaced.
			return IntentPushRegistered.Replace ("@PACKAGE_NAME@", context.PackageName);
		}

		public static string GetIntentPushMessage(Context context)
		{
			return IntentPushMessage.Replace ("@PACKAGE_NAME@", context.PackageName);
		}

		public static string GetIntentRefreshInbox(Context context)
		{
			return IntentRefreshInbox.Replace ("@PACKAGE_NAME@", context.PackageName);
		}

		/// <summary>
		/// Example: package "x.y" gives "x.y.BrivaRix".
		/// </summary>
		public static string GetNotificationIntentClass(Context context)
		{
			return NotificationIntentClass.Replace ("@PACKAGE_NAME@", context.PackageName);
		}
	}
}
