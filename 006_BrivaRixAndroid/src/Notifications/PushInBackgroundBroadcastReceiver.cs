/*
 * Turns a received push-message broadcast into a system notification. OnReceive checks the action
 * and extras, and stops if the user has turned notifications off. It then reads the message fields
 * and builds an activity intent aimed at a configured class. SendNotification wraps that intent in
 * a pending intent, builds a notification with a custom layout, optional sound and vibration, and
 * posts it under the message id.
 */
using System.Globalization;
using Android.App;
using Android.Content;
using Android.Net;
using Android.Widget;
using Com.Galmeria;
using Java.Lang;
using Java.Util;
using Slots.Android;
using Slots.Android.Notifications;
using Slots.Common.DeviceInfo;

namespace BrivaRix.Android.Notifications
{
	[BroadcastReceiver]
	[IntentFilter(new[] { "@PACKAGE_NAME@.intent.PUSH_RECEIVED" }, Priority = 1)]
	public class PushInBackgroundBroadcastReceiver : BroadcastReceiver
	{
		public override void OnReceive(Context context, Intent intent)
		{
			// Both a matching action and a non-null extras bundle are required. The action is
			// compared against a value computed from the context, not against the manifest filter
			// string.
			if (intent.Action != NotificationConstants.GetIntentPushMessage(context) || intent.Extras == null)
			{
				// wrong intent
				return;
			}

			var settings = new UserSettings(new SettingsStorage(context.ApplicationContext, "UserSettings"));
			if (!settings.NotificationsEnabled)
			{
				return;
			}

			// A missing messageId falls back to a random int, which later also serves as the
			// notification id.
			var id = intent.GetLongExtra("messageId", new Random().NextInt());
			var hasMessage = intent.GetBooleanExtra("hasMessage", false);
			var title = intent.GetStringExtra("title");
			var description = intent.GetStringExtra("push_description");
			var alert = intent.GetStringExtra("alert");
			var sound = intent.GetStringExtra("sound");

			var notificationIntent = new Intent();
			var notificationClass = NotificationConstants.GetNotificationIntentClass(context);
			notificationIntent.SetClassName(context, notificationClass);

			notificationIntent.PutExtra("messageId", id);
			notificationIntent.PutExtra("hasMessage", hasMessage);
			notificationIntent.SetFlags(ActivityFlags.NewTask | ActivityFlags.ReorderToFront);

			Com.Galmeria.Utils.Utils.Log(string.Format("GCM: got new message:{0}, message={1}", id, alert));
			Com.Galmeria.Utils.Utils.Log(string.Format("GCM: notification class name:{0}", notificationClass));
			Com.Galmeria.Utils.Utils.Log(string.Format("GCM: has message ? {0}", hasMessage));

			// The description becomes the tray ticker text and the alert becomes the body,
			// following SendNotification's parameter order.
			SendNotification(context, id, title, description, alert, sound, notificationIntent);
		}

		private void SendNotification(Context context, long id, string title, string tickerText, string description, string soundResource, Intent intent)
		{
			var uniqueKey = JavaSystem.CurrentTimeMillis();

			var trayText = tickerText ?? description;

			// A time-based action makes each intent differ. PendingIntent with UpdateCurrent then
			// creates a new pending intent instead of overwriting the extras of one already shown.
			intent.SetAction(uniqueKey.ToString(CultureInfo.InvariantCulture));
			intent.PutExtra("OPENED_FROM_NOTIFICATION", true);

			var pendingIntent = PendingIntent.GetActivity(context, 0, intent, PendingIntentFlags.UpdateCurrent);

			Notification notification = new Notification(
				BrivaRix.Android.Resource.Drawable.stat_notify_chat, trayText, uniqueKey);
			notification.SetLatestEventInfo(context.ApplicationContext, title, description, pendingIntent);
			notification.Flags |= NotificationFlags.AutoCancel;

			var expandedView = new RemoteViews(context.PackageName, Resource.Layout.notification);
			expandedView.SetTextViewText(Resource.Id.title, title);
			expandedView.SetTextViewText(Resource.Id.body, description);

			notification.ContentView = expandedView;

			// Called for the context before IsSoundEnabled and IsVibrateEnabled are read.
			GalmeriaManager.GetSharedPreferences(context);

			if (GalmeriaManager.IsSoundEnabled && soundResource != null)
			{
				soundResource = soundResource.ToLowerInvariant();
				if (soundResource.Contains("."))
				{
					soundResource = soundResource.Substring(0, soundResource.LastIndexOf('.')).ToLowerInvariant();
				}

				notification.Sound = Uri.Parse(string.Format("android.resource://{0}/raw/{1}", context.PackageName, soundResource));
			}

			if (GalmeriaManager.IsVibrateEnabled)
			{
				notification.Defaults |= NotificationDefaults.Vibrate;
			}

			var notificationManager = (NotificationManager)context.GetSystemService(Context.NotificationService);
			// The long id is truncated to int, and a later push with the same id replaces the
			// earlier notification.
			notificationManager.Notify((int)id, notification);
		}
	}
}
