/*
 * Exposes the parameter-name keys of a Java class as C# string constants, so managed code can
 * build in-app event parameter maps with the keys the Java side expects. Each constant carries a
 * RegisterAttribute that names the Java static field it mirrors. The obsolete Consts subclass lets
 * older code reach the same constants through a second type name.
 */
using System;
using Android.Runtime;

namespace Com.Appsflyer
{
	/// <summary>
	/// The Register attribute ties this managed type to the Java class path given. No instance is
	/// ever made: the class is abstract and its only constructor is internal.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/appsflyer/AFInAppEventParameterName")]
	public abstract class AFInAppEventParameterName {
		/// <summary>
		/// These are const fields, so each value is copied into every assembly that reads it at
		/// compile time. A changed string here does not reach already built callers until they are
		/// recompiled.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("CLASS")]
		public const string @Class = (string) "af_class";
		[global::Android.Runtime.RegisterAttribute ("CONTENT_ID")]
		public const string ContentId = (string) "af_content_id";
		[global::Android.Runtime.RegisterAttribute ("CONTENT_LIST")]
		public const string ContentList = (string) "ad_content_list";
		[global::Android.Runtime.RegisterAttribute ("CONTENT_TYPE")]
		public const string ContentType = (string) "af_content_type";
		[global::Android.Runtime.RegisterAttribute ("CURRENCY")]
		public const string Currency = (string) "af_currency";
		[global::Android.Runtime.RegisterAttribute ("CUSTOMER_USER_ID")]
		public const string CustomerUserId = (string) "af_customer_user_id";
		[global::Android.Runtime.RegisterAttribute ("DATE_A")]
		public const string DateA = (string) "af_date_a";
		[global::Android.Runtime.RegisterAttribute ("DATE_B")]
		public const string DateB = (string) "af_date_b";
		[global::Android.Runtime.RegisterAttribute ("DESCRIPTION")]
		public const string Description = (string) "af_description";
		[global::Android.Runtime.RegisterAttribute ("DESTINATION_A")]
		public const string DestinationA = (string) "af_destination_a";
		[global::Android.Runtime.RegisterAttribute ("DESTINATION_B")]
		public const string DestinationB = (string) "af_destination_b";
		[global::Android.Runtime.RegisterAttribute ("EVENT_END")]
		public const string EventEnd = (string) "af_event_end";
		[global::Android.Runtime.RegisterAttribute ("EVENT_START")]
		public const string EventStart = (string) "af_event_start";
		[global::Android.Runtime.RegisterAttribute ("LATITUDE")]
		public const string Latitude = (string) "af_lat";
		[global::Android.Runtime.RegisterAttribute ("LEVEL")]
		public const string Level = (string) "af_level";
		[global::Android.Runtime.RegisterAttribute ("LONGTITUDE")]
		public const string Longtitude = (string) "af_long";
		[global::Android.Runtime.RegisterAttribute ("MAX_RATING_VALUE")]
		public const string MaxRatingValue = (string) "af_max_rating_value";
		/// <summary>
		/// Declarations follow the alphabetical order of the Java names, so PARAM_10 comes before
		/// PARAM_2. Reordering the declarations changes no value.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("PARAM_1")]
		public const string Param1 = (string) "af_param_1";
		[global::Android.Runtime.RegisterAttribute ("PARAM_10")]
		public const string Param10 = (string) "af_param_10";
		[global::Android.Runtime.RegisterAttribute ("PARAM_2")]
		public const string Param2 = (string) "af_param_2";
		[global::Android.Runtime.RegisterAttribute ("PARAM_3")]
		public const string Param3 = (string) "af_param_3";
		[global::Android.Runtime.RegisterAttribute ("PARAM_4")]
		public const string Param4 = (string) "af_param_4";
		[global::Android.Runtime.RegisterAttribute ("PARAM_5")]
		public const string Param5 = (string) "af_param_5";
		[global::Android.Runtime.RegisterAttribute ("PARAM_6")]
		public const string Param6 = (string) "af_param_6";
		[global::Android.Runtime.RegisterAttribute ("PARAM_7")]
		public const string Param7 = (string) "af_param_7";
		[global::Android.Runtime.RegisterAttribute ("PARAM_8")]
		public const string Param8 = (string) "af_param_8";
		[global::Android.Runtime.RegisterAttribute ("PARAM_9")]
		public const string Param9 = (string) "af_param_9";
		[global::Android.Runtime.RegisterAttribute ("PAYMENT_INFO_AVAILIBLE")]
		public const string PaymentInfoAvailible = (string) "af_payment_info_available";
		[global::Android.Runtime.RegisterAttribute ("PRICE")]
		public const string Price = (string) "af_price";
		[global::Android.Runtime.RegisterAttribute ("QUANTITY")]
		public const string Quantity = (string) "af_quantity";
		[global::Android.Runtime.RegisterAttribute ("RATING_VALUE")]
		public const string RatingValue = (string) "af_rating_value";
		[global::Android.Runtime.RegisterAttribute ("RECEIPT_ID")]
		public const string ReceiptId = (string) "af_receipt_id";
		[global::Android.Runtime.RegisterAttribute ("REGSITRATION_METHOD")]
		public const string RegsitrationMethod = (string) "af_registration_method";
		[global::Android.Runtime.RegisterAttribute ("REVENUE")]
		public const string Revenue = (string) "af_revenue";
		[global::Android.Runtime.RegisterAttribute ("SCORE")]
		public const string Score = (string) "af_score";
		[global::Android.Runtime.RegisterAttribute ("SEARCH_STRING")]
		public const string SearchString = (string) "af_search_string";
		[global::Android.Runtime.RegisterAttribute ("SUCCESS")]
		public const string Success = (string) "af_success";
		[global::Android.Runtime.RegisterAttribute ("VALIDATED")]
		public const string Validated = (string) "af_validated";

		/// <summary>
		/// The internal constructor stops assemblies outside this one from deriving from the class,
		/// while the obsolete Consts type below can still inherit from it.
		/// </summary>
		internal AFInAppEventParameterName ()
		{
		}
	}

	/// <summary>
	/// Kept as an alias. Constants are static members, so they can be read through this derived
	/// name: AFInAppEventParameterNameConsts.Price yields the same "af_price" as the base type, and
	/// the compiler raises the obsolete warning at each such use.
	/// </summary>
	[global::System.Obsolete ("Use the 'AFInAppEventParameterName' type. This type will be removed in Mono for Android 5.0.")]
	public abstract class AFInAppEventParameterNameConsts : AFInAppEventParameterName {
		/// <summary>
		/// A private constructor on an abstract class leaves no way to create this alias type or
		/// derive from it further.
		/// </summary>
		private AFInAppEventParameterNameConsts ()
		{
		}
	}
}
