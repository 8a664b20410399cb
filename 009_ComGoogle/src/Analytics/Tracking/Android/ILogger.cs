using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Analytics.Tracking.Android {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.analytics.tracking.android']/interface[@name='Logger']"
	[Register ("com/google/analytics/tracking/android/Logger", "", "Com.Google.Analytics.Tracking.Android.ILoggerInvoker")]
	public interface ILogger : IJavaObject {
		/// <summary>
		/// Reads and writes go through the Java getter and setter registered below, so the level
		/// lives on the Java side and is never cached in .NET.
		/// </summary>
		LoggerLogLevel LogLevel {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/interface[@name='Logger']/method[@name='getLogLevel' and count(parameter)=0]"
			[Register ("getLogLevel", "()Lcom/google/analytics/tracking/android/Logger$LogLevel;", "GetGetLogLevelHandler:Com.Google.Analytics.Tracking.Android.ILoggerInvoker, GAAndroid")]
			get;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/interface[@name='Logger']/method[@name='setLogLevel' and count(parameter)=1 and parameter[1][@type='com.google.analytics.tracking.android.Logger.LogLevel']]"
			[Register ("setLogLevel", "(Lcom/google/analytics/tracking/android/Logger$LogLevel;)V", "GetSetLogLevel_Lcom_google_analytics_tracking_android_Logger_LogLevel_Handler:Com.Google.Analytics.Tracking.Android.ILoggerInvoker, GAAndroid")]
			set;
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/interface[@name='Logger']/method[@name='error' and count(parameter)=1 and parameter[1][@type='java.lang.Exception']]"
		[Register ("error", "(Ljava/lang/Exception;)V", "GetError_Ljava_lang_Exception_Handler:Com.Google.Analytics.Tracking.Android.ILoggerInvoker, GAAndroid")]
		void Error (global::Java.Lang.Exception p0);
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/interface[@name='Logger']/method[@name='error' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("error", "(Ljava/lang/String;)V", "GetError_Ljava_lang_String_Handler:Com.Google.Analytics.Tracking.Android.ILoggerInvoker, GAAndroid")]
		void Error (string p0);
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/interface[@name='Logger']/method[@name='info' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("info", "(Ljava/lang/String;)V", "GetInfo_Ljava_lang_String_Handler:Com.Google.Analytics.Tracking.Android.ILoggerInvoker, GAAndroid")]
		void Info (string p0);
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/interface[@name='Logger']/method[@name='verbose' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("verbose", "(Ljava/lang/String;)V", "GetVerbose_Ljava_lang_String_Handler:Com.Google.Analytics.Tracking.Android.ILoggerInvoker, GAAndroid")]
		void Verbose (string p0);
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/interface[@name='Logger']/method[@name='warn' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("warn", "(Ljava/lang/String;)V", "GetWarn_Ljava_lang_String_Handler:Com.Google.Analytics.Tracking.Android.ILoggerInvoker, GAAndroid")]
		void Warn (string p0);
	}
}
