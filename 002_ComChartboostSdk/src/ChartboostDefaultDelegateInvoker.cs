/*
 * Wraps an existing Java ChartboostDefaultDelegate object so managed code can use it through the
 * Android binding runtime.
 */
using System;
using Android.Runtime;

namespace Com.Chartboost.Sdk {
	[Register ("com/chartboost/sdk/ChartboostDefaultDelegate", DoNotGenerateAcw=true)]
	internal class ChartboostDefaultDelegateInvoker : Com.Chartboost.Sdk.ChartboostDefaultDelegate {

		/// <summary>
		/// The handle and ownership mode are passed unchanged to the base binding constructor.
		/// </summary>
		public ChartboostDefaultDelegateInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		protected override System.Type ThresholdType {
			get {return typeof (ChartboostDefaultDelegateInvoker);}
		}
	}
}
