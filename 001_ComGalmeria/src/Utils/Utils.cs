/*
 * Exposes static methods and constant fields of a Java class to managed code through raw JNI
 * calls. Each public wrapper looks up its Java method ID on first use and keeps it in a static
 * field. It then either hands the ID to one of the private helpers or calls JNIEnv directly.
 * String arguments become JNI local references that are deleted in finally blocks. Returned Java
 * objects are wrapped with TransferLocalRef, so the managed side takes over and frees that
 * reference. Every path resolves the Java class through class_ref, which caches it in
 * java_class_handle.
 */
using System;
using Android.Runtime;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Com.Galmeria.Utils
{
	/// <summary>
	/// Managed binding over the Java class com/galmeria/utils/Utils. DoNotGenerateAcw means no Java
	/// wrapper is generated for it, so that Java class must already be in the app package.
	/// </summary>
	[Register("com/galmeria/utils/Utils", DoNotGenerateAcw = true)]
	public class Utils : Java.Lang.Object
	{
		/// <summary>
		/// Each Register name ties the constant to a Java field of the same class. Because these
		/// are C# const values, the compiler copies them into callers, so a change on the Java side
		/// is not seen here until the value is edited.
		/// </summary>
		[Register("DAYS_AGO")]
		public const string DaysAgo = " days ago";
		[Register("DAYS_AGO_FORMAT")]
		public const string DaysAgoFormat = "days_ago";
		[Register("FORMATTER_SEPARATOR")]
		public const string FormatterSeparator = "-";
		/// <summary>
		/// 86,400,000 is 24 × 60 × 60 × 1000, the number of milliseconds in a 24-hour day.
		/// </summary>
		[Register("MILLIS_IN_DAY")]
		public const long MillisInDay = 86400000L;
		[Register("TODAY")]
		public const string Today = "today";
		[Register("TOMORROW")]
		public const string Tomorrow = "tomorrow";
		[Register("YESTERDAY")]
		public const string Yesterday = "yesterday";
		/// <summary>
		/// A 24-hour hour-and-minute pattern in SimpleDateFormat style, so 2:05 in the afternoon
		/// reads 14:05.
		/// </summary>
		[Register("inputFormat")]
		public const string InputFormat = "HH:mm";

		/// <summary>
		/// Stays zero until the first class lookup, then holds the class reference that FindClass
		/// stores through the ref argument.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Each id_ field starts at zero and is filled by its wrapper on the first call. A JNI
		/// method ID stays valid while the class is loaded, so one lookup serves all later calls.
		/// </summary>
		private static IntPtr id_ctor;
		private static IntPtr id_Debug_Ljava_lang_String_;
		private static IntPtr id_DebugException_Ljava_lang_Exception_;
		private static IntPtr id_Error_Ljava_lang_String_;
		private static IntPtr id_Log_Ljava_lang_String_;
		private static IntPtr id_Validate_Ljava_lang_String_;
		private static IntPtr id_Warn_Ljava_lang_String_;
		private static IntPtr id_capitalizeString_Ljava_lang_String_;
		private static IntPtr id_checkForDynamicText_Ljava_lang_String_;
		private static IntPtr id_drawableToBitmap_Landroid_graphics_drawable_Drawable_;
		private static IntPtr id_getImageBitmap_Ljava_lang_String_;
		private static IntPtr id_handleNumberFormat_Ljava_lang_String_Ljava_lang_String_;
		private static IntPtr id_handleStringFormat_Ljava_lang_String_Ljava_lang_String_;
		private static IntPtr id_isNumeric_Ljava_lang_String_;
		private static IntPtr id_isThisDateValid_Ljava_lang_String_Ljava_lang_String_;
		private static IntPtr id_parseDate_Ljava_lang_String_;
		private static IntPtr id_setupLogger;

		/// <summary>
		/// FindClass with a ref argument returns the cached handle once java_class_handle is
		/// nonzero and looks the class up only the first time.
		/// </summary>
		internal static IntPtr class_ref
		{
			get { return JNIEnv.FindClass("com/galmeria/utils/Utils", ref java_class_handle); }
		}

		/// <summary>
		/// The Java.Lang.Object base uses the threshold class and type to tell calls on this exact
		/// type apart from calls made through a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass
		{
			get { return class_ref; }
		}

		protected override Type ThresholdType
		{
			get { return typeof(Utils); }
		}

		/// <summary>
		/// Wraps a Java object that already exists. The transfer argument says whether this wrapper
		/// takes ownership of the given reference.
		/// </summary>
		protected Utils(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		[Register(".ctor", "()V", "")]
		public Utils()
			: base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle at this point means the Java peer already exists, so no second Java
			// object is created.
			if (Handle != IntPtr.Zero)
				return;

			// A managed subclass is created from its own type, found with GetType(), instead of
			// from the base Java class. Both construction paths use the no-argument signature
			// "()V".
			if (GetType() != typeof(Utils))
			{
				SetHandle(JNIEnv.StartCreateInstance(GetType(), "()V", new JValue[0]), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance(Handle, "()V", new JValue[0]);
				return;
			}

			// Only the exact base type reaches this point; it creates the Java object with the
			// cached <init> ID. The new local reference is handed over with TransferLocalRef.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID(class_ref, "<init>", "()V");
			SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor, new JValue[0]), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor, new JValue[0]);
		}

		/// <summary>
		/// Converts text to a Java string local reference, then calls a void static method with it.
		/// The finally block deletes the reference even when the call throws. Without that, each
		/// call would leave one more local reference in the current JNI frame.
		/// </summary>
		private static void CallStaticWithString(IntPtr methodId, string text)
		{
			IntPtr nativeText = JNIEnv.NewString(text);
			try
			{
				JNIEnv.CallStaticVoidMethod(class_ref, methodId, new JValue[] { new JValue(nativeText) });
			}
			finally
			{
				JNIEnv.DeleteLocalRef(nativeText);
			}
		}

		/// <summary>
		/// Works like CallStaticWithString, but returns the Java boolean result as a C# bool.
		/// </summary>
		private static bool CallStaticBoolWithString(IntPtr methodId, string text)
		{
			IntPtr nativeText = JNIEnv.NewString(text);
			try
			{
				return JNIEnv.CallStaticBooleanMethod(class_ref, methodId, new JValue[] { new JValue(nativeText) });
			}
			finally
			{
				JNIEnv.DeleteLocalRef(nativeText);
			}
		}

		/// <summary>
		/// The returned string reference is passed with TransferLocalRef, so GetString both reads
		/// it and releases it. Only the argument reference needs deleting in the finally block.
		/// </summary>
		private static string CallStaticStringWithString(IntPtr methodId, string text)
		{
			IntPtr nativeText = JNIEnv.NewString(text);
			try
			{
				IntPtr result = JNIEnv.CallStaticObjectMethod(class_ref, methodId, new JValue[] { new JValue(nativeText) });
				return JNIEnv.GetString(result, JniHandleOwnership.TransferLocalRef);
			}
			finally
			{
				JNIEnv.DeleteLocalRef(nativeText);
			}
		}

		/// <summary>
		/// Both arguments are created before the try block. They go to Java in the order first,
		/// second, which must match the parameter order of the Java signature.
		/// </summary>
		private static string CallStaticStringWithTwoStrings(IntPtr methodId, string first, string second)
		{
			IntPtr nativeFirst = JNIEnv.NewString(first);
			IntPtr nativeSecond = JNIEnv.NewString(second);
			try
			{
				IntPtr result = JNIEnv.CallStaticObjectMethod(class_ref, methodId, new JValue[] { new JValue(nativeFirst), new JValue(nativeSecond) });
				return JNIEnv.GetString(result, JniHandleOwnership.TransferLocalRef);
			}
			finally
			{
				JNIEnv.DeleteLocalRef(nativeFirst);
				JNIEnv.DeleteLocalRef(nativeSecond);
			}
		}

		[Register("Debug", "(Ljava/lang/String;)V", "")]
		public static void Debug(string message)
		{
			// Debug, Error, Log and Warn share one pattern: look up the ID if it is still zero,
			// then forward the message through CallStaticWithString.
			if (id_Debug_Ljava_lang_String_ == IntPtr.Zero)
				id_Debug_Ljava_lang_String_ = JNIEnv.GetStaticMethodID(class_ref, "Debug", "(Ljava/lang/String;)V");
			CallStaticWithString(id_Debug_Ljava_lang_String_, message);
		}

		[Register("DebugException", "(Ljava/lang/Exception;)V", "")]
		public static void DebugException(Java.Lang.Exception exception)
		{
			if (id_DebugException_Ljava_lang_Exception_ == IntPtr.Zero)
				id_DebugException_Ljava_lang_Exception_ = JNIEnv.GetStaticMethodID(class_ref, "DebugException", "(Ljava/lang/Exception;)V");
			// The exception is passed straight into a JValue from its existing Java handle. No new
			// local reference is made here, so there is nothing to delete afterwards.
			JNIEnv.CallStaticVoidMethod(class_ref, id_DebugException_Ljava_lang_Exception_, new JValue[] { new JValue(exception) });
		}

		[Register("Error", "(Ljava/lang/String;)V", "")]
		public static void Error(string message)
		{
			if (id_Error_Ljava_lang_String_ == IntPtr.Zero)
				id_Error_Ljava_lang_String_ = JNIEnv.GetStaticMethodID(class_ref, "Error", "(Ljava/lang/String;)V");
			CallStaticWithString(id_Error_Ljava_lang_String_, message);
		}

		[Register("Log", "(Ljava/lang/String;)V", "")]
		public static void Log(string message)
		{
			if (id_Log_Ljava_lang_String_ == IntPtr.Zero)
				id_Log_Ljava_lang_String_ = JNIEnv.GetStaticMethodID(class_ref, "Log", "(Ljava/lang/String;)V");
			CallStaticWithString(id_Log_Ljava_lang_String_, message);
		}

		[Register("Validate", "(Ljava/lang/String;)Z", "")]
		public static bool Validate(string text)
		{
			if (id_Validate_Ljava_lang_String_ == IntPtr.Zero)
				id_Validate_Ljava_lang_String_ = JNIEnv.GetStaticMethodID(class_ref, "Validate", "(Ljava/lang/String;)Z");
			// Returns whatever boolean the Java Validate method produces for text.
			return CallStaticBoolWithString(id_Validate_Ljava_lang_String_, text);
		}

		[Register("Warn", "(Ljava/lang/String;)V", "")]
		public static void Warn(string message)
		{
			if (id_Warn_Ljava_lang_String_ == IntPtr.Zero)
				id_Warn_Ljava_lang_String_ = JNIEnv.GetStaticMethodID(class_ref, "Warn", "(Ljava/lang/String;)V");
			CallStaticWithString(id_Warn_Ljava_lang_String_, message);
		}

		[Register("capitalizeString", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public static string CapitalizeString(string text)
		{
			if (id_capitalizeString_Ljava_lang_String_ == IntPtr.Zero)
				id_capitalizeString_Ljava_lang_String_ = JNIEnv.GetStaticMethodID(class_ref, "capitalizeString", "(Ljava/lang/String;)Ljava/lang/String;");
			// Returns the Java method's string result converted to a managed string.
			return CallStaticStringWithString(id_capitalizeString_Ljava_lang_String_, text);
		}

		[Register("checkForDynamicText", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public static string CheckForDynamicText(string text)
		{
			if (id_checkForDynamicText_Ljava_lang_String_ == IntPtr.Zero)
				id_checkForDynamicText_Ljava_lang_String_ = JNIEnv.GetStaticMethodID(class_ref, "checkForDynamicText", "(Ljava/lang/String;)Ljava/lang/String;");
			// Uses the same single-string path as CapitalizeString, with a different cached method
			// ID.
			return CallStaticStringWithString(id_checkForDynamicText_Ljava_lang_String_, text);
		}

		[Register("drawableToBitmap", "(Landroid/graphics/drawable/Drawable;)Landroid/graphics/Bitmap;", "")]
		public static Bitmap DrawableToBitmap(Drawable drawable)
		{
			if (id_drawableToBitmap_Landroid_graphics_drawable_Drawable_ == IntPtr.Zero)
				id_drawableToBitmap_Landroid_graphics_drawable_Drawable_ = JNIEnv.GetStaticMethodID(class_ref, "drawableToBitmap", "(Landroid/graphics/drawable/Drawable;)Landroid/graphics/Bitmap;");
			// The drawable's own handle is passed, so there is no finally block here. GetObject
			// wraps the returned Bitmap reference and takes ownership of it through
			// TransferLocalRef.
			IntPtr result = JNIEnv.CallStaticObjectMethod(class_ref, id_drawableToBitmap_Landroid_graphics_drawable_Drawable_, new JValue[] { new JValue(drawable) });
			return Java.Lang.Object.GetObject<Bitmap>(result, JniHandleOwnership.TransferLocalRef);
		}

		[Register("getImageBitmap", "(Ljava/lang/String;)Landroid/graphics/Bitmap;", "")]
		public static Bitmap GetImageBitmap(string url)
		{
			if (id_getImageBitmap_Ljava_lang_String_ == IntPtr.Zero)
				id_getImageBitmap_Ljava_lang_String_ = JNIEnv.GetStaticMethodID(class_ref, "getImageBitmap", "(Ljava/lang/String;)Landroid/graphics/Bitmap;");
			// Does the same work as CallStaticStringWithString, but wraps the result as a Bitmap
			// instead of reading it as a string.
			IntPtr nativeUrl = JNIEnv.NewString(url);
			try
			{
				IntPtr result = JNIEnv.CallStaticObjectMethod(class_ref, id_getImageBitmap_Ljava_lang_String_, new JValue[] { new JValue(nativeUrl) });
				return Java.Lang.Object.GetObject<Bitmap>(result, JniHandleOwnership.TransferLocalRef);
			}
			finally
			{
				JNIEnv.DeleteLocalRef(nativeUrl);
			}
		}

		[Register("handleNumberFormat", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "")]
		public static string HandleNumberFormat(string value, string format)
		{
			if (id_handleNumberFormat_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_handleNumberFormat_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetStaticMethodID(class_ref, "handleNumberFormat", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;");
			// The value and format are passed to Java in that order, as the signature requires.
			return CallStaticStringWithTwoStrings(id_handleNumberFormat_Ljava_lang_String_Ljava_lang_String_, value, format);
		}

		[Register("handleStringFormat", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "")]
		public static string HandleStringFormat(string value, string format)
		{
			if (id_handleStringFormat_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_handleStringFormat_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetStaticMethodID(class_ref, "handleStringFormat", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;");
			// Same shape as HandleNumberFormat, calling the Java handleStringFormat method
			// instead.
			return CallStaticStringWithTwoStrings(id_handleStringFormat_Ljava_lang_String_Ljava_lang_String_, value, format);
		}

		[Register("isNumeric", "(Ljava/lang/String;)Z", "")]
		public static bool IsNumeric(string text)
		{
			if (id_isNumeric_Ljava_lang_String_ == IntPtr.Zero)
				id_isNumeric_Ljava_lang_String_ = JNIEnv.GetStaticMethodID(class_ref, "isNumeric", "(Ljava/lang/String;)Z");
			return CallStaticBoolWithString(id_isNumeric_Ljava_lang_String_, text);
		}

		[Register("isThisDateValid", "(Ljava/lang/String;Ljava/lang/String;)Z", "")]
		public static bool IsThisDateValid(string date, string format)
		{
			if (id_isThisDateValid_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_isThisDateValid_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetStaticMethodID(class_ref, "isThisDateValid", "(Ljava/lang/String;Ljava/lang/String;)Z");
			// Written inline because none of the helpers takes two strings and returns a boolean.
			// Both local references are released in the finally block.
			IntPtr nativeDate = JNIEnv.NewString(date);
			IntPtr nativeFormat = JNIEnv.NewString(format);
			try
			{
				return JNIEnv.CallStaticBooleanMethod(class_ref, id_isThisDateValid_Ljava_lang_String_Ljava_lang_String_, new JValue[] { new JValue(nativeDate), new JValue(nativeFormat) });
			}
			finally
			{
				JNIEnv.DeleteLocalRef(nativeDate);
				JNIEnv.DeleteLocalRef(nativeFormat);
			}
		}

		[Register("parseDate", "(Ljava/lang/String;)Ljava/util/Date;", "")]
		public static Java.Util.Date ParseDate(string date)
		{
			if (id_parseDate_Ljava_lang_String_ == IntPtr.Zero)
				id_parseDate_Ljava_lang_String_ = JNIEnv.GetStaticMethodID(class_ref, "parseDate", "(Ljava/lang/String;)Ljava/util/Date;");
			IntPtr nativeDate = JNIEnv.NewString(date);
			try
			{
				// The returned reference is wrapped as a Java.Util.Date, and GetObject takes
				// ownership of it. The argument string is deleted separately in the finally block.
				IntPtr result = JNIEnv.CallStaticObjectMethod(class_ref, id_parseDate_Ljava_lang_String_, new JValue[] { new JValue(nativeDate) });
				return Java.Lang.Object.GetObject<Java.Util.Date>(result, JniHandleOwnership.TransferLocalRef);
			}
			finally
			{
				JNIEnv.DeleteLocalRef(nativeDate);
			}
		}

		[Register("setupLogger", "()V", "")]
		public static void SetupLogger()
		{
			if (id_setupLogger == IntPtr.Zero)
				id_setupLogger = JNIEnv.GetStaticMethodID(class_ref, "setupLogger", "()V");
			// Takes no arguments, so it uses the overload without a JValue array and creates no
			// local references.
			JNIEnv.CallStaticVoidMethod(class_ref, id_setupLogger);
		}
	}
}
