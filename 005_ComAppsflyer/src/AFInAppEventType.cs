/*
 * Mirrors a Java class's in-app event type names as C# string constants, each tagged with the Java
 * field it matches, so managed code can pass the standard event names. An obsolete subclass offers
 * the same constants under an older type name.
 */
using System;
using Android.Runtime;

namespace Com.Appsflyer
{
	/// <summary>
	/// The class is abstract with an internal constructor, so it only holds constants and cannot be
	/// created or subclassed from other assemblies.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/appsflyer/AFInAppEventType")]
	public abstract class AFInAppEventType {
		/// <summary>
		/// Because these are const, every value is baked into calling assemblies when they compile.
		/// A changed string reaches them only after a rebuild.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("ACHIEVEMENT_UNLOCKED")]
		public const string AchievementUnlocked = (string) "af_achievement_unlocked";
		[global::Android.Runtime.RegisterAttribute ("ADD_PAYMENT_INFO")]
		public const string AddPaymentInfo = (string) "af_add_payment_info";
		[global::Android.Runtime.RegisterAttribute ("ADD_TO_CART")]
		public const string AddToCart = (string) "af_add_to_cart";
		[global::Android.Runtime.RegisterAttribute ("ADD_TO_WISH_LIST")]
		public const string AddToWishList = (string) "af_add_to_wishlist";
		[global::Android.Runtime.RegisterAttribute ("COMPLETE_REGISTRATION")]
		public const string CompleteRegistration = (string) "af_complete_registration";
		[global::Android.Runtime.RegisterAttribute ("CONTENT_VIEW")]
		public const string ContentView = (string) "af_content_view";
		[global::Android.Runtime.RegisterAttribute ("INITIATED_CHECKOUT")]
		public const string InitiatedCheckout = (string) "af_initiated_checkout";
		[global::Android.Runtime.RegisterAttribute ("INVITE")]
		public const string Invite = (string) "af_invite";
		[global::Android.Runtime.RegisterAttribute ("LEVEL_ACHIEVED")]
		public const string LevelAchieved = (string) "af_level_achieved";
		[global::Android.Runtime.RegisterAttribute ("LOGIN")]
		public const string Login = (string) "af_login";
		[global::Android.Runtime.RegisterAttribute ("OPENED_FROM_PUSH_NOTIFICATION")]
		public const string OpenedFromPushNotification = (string) "af_opened_from_push_notification";
		[global::Android.Runtime.RegisterAttribute ("PURCHASE")]
		public const string Purchase = (string) "af_purchase";
		[global::Android.Runtime.RegisterAttribute ("RATE")]
		public const string Rate = (string) "af_rate";
		[global::Android.Runtime.RegisterAttribute ("RE_ENGAGE")]
		public const string ReEngage = (string) "af_re_engage";
		[global::Android.Runtime.RegisterAttribute ("SEARCH")]
		public const string Search = (string) "af_search";
		[global::Android.Runtime.RegisterAttribute ("SHARE")]
		public const string Share = (string) "af_share";
		[global::Android.Runtime.RegisterAttribute ("SPENT_CREDIT")]
		public const string SpentCredit = (string) "af_spent_credits";
		[global::Android.Runtime.RegisterAttribute ("TRAVEL_BOOKING")]
		public const string TravelBooking = (string) "af_travel_booking";
		[global::Android.Runtime.RegisterAttribute ("TUTORIAL_COMPLETION")]
		public const string TutorialCompletion = (string) "af_tutorial_completion";
		[global::Android.Runtime.RegisterAttribute ("UPDATE")]
		public const string Update = (string) "af_update";

		internal AFInAppEventType ()
		{
		}
	}

	/// <summary>
	/// Reading a constant through this derived name, such as AFInAppEventTypeConsts.Purchase, gives
	/// the same value as the base type and raises the obsolete warning at compile time.
	/// </summary>
	[global::System.Obsolete ("Use the 'AFInAppEventType' type. This type will be removed in Mono for Android 5.0.")]
	public abstract class AFInAppEventTypeConsts : AFInAppEventType {
		/// <summary>
		/// A private constructor on an abstract class leaves no way to create or extend this alias.
		/// </summary>
		private AFInAppEventTypeConsts ()
		{
		}
	}
}
