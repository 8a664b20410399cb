/*
 * Adapts the shared AdX tracking base to Android by passing the stored context into the AdX SDK's
 * static calls. Initialization starts the SDK with logging off and the user's GUID. Plain events
 * and sale events go through separate calls, and the sale call also forwards the store receipt.
 * Failures while tracking events are logged and swallowed, so they do not propagate to callers.
 */
using System;
using Android.Content;
using Com.AdX.Tag;
using Java.Util.Logging;
using Slots.Common.AdExchange;
using Slots.Common.Config;
using Slots.Common.DeviceInfo;
using Slots.Common.Payments;

namespace Slots.Android.AdExchange
{
	public class AdXService : AdXServiceBase
	{
		private readonly Context _context;

		public AdXService(Context context, IKeyValueStorage keyValueStorage, IDeviceInfo deviceInfo,
			UserSettings userSettings, DynamicConfig  dynamicConfig)
			: base(keyValueStorage, deviceInfo, userSettings, dynamicConfig)
		{
			_context = context;
		}

		protected override void InitializeCore()
		{
			// The Java Off level, passed to the SDK as an integer log level; Off is the highest
			// Java logging level.
			var logLevel = Java.Util.Logging.Level.Off.IntValue ();

			Log.Trace("Adx init started");
			AdXConnect.GetAdXConnectInstance (_context, false, logLevel, _userSettings.Guid);
			Log.Trace("Adx init finished");
		}

		protected override void TrackEventCore(string sendEvent, string data)
		{
			try
			{
				AdXConnect.GetAdXConnectEventInstance(_context, sendEvent, data, Currency);
				Log.Debug("adx [event: {0}, data:{1}]", sendEvent, data);
			}
			catch (Exception e)
			{
				Log.ErrorException("ADX Failed with Exception: ", e);
			}
		}


		protected override void TrackSaleEventCore(string data, PaymentInfo paymentInfo)
		{
			try
			{
				// The purchase data and signature from the payment go with the sale, so the
				// receipt travels with the event.
				AdXConnect.GetAdXConnectEventInstanceWithReceipt(_context, "Sale", data, Currency,
				                                                 paymentInfo.PurchaseData, paymentInfo.PurchaseSignature);
				Log.Debug("adx [event: {0}, data:{1}]", "Sale", data);
			}
			catch (Exception e)
			{
				Log.ErrorException("ADX Failed with Exception: ", e);
			}
		}

		public override void RefreshAdXReferral()
		{
			// Only a non-null result is stored, so a null lookup leaves any previously saved
			// referral in place.
			var referral = AdXConnect.GetAdXReferral(_context, 2);
			if (referral != null)
			{
				_keyValueStorage.Put("AdXReferral", referral);
			}
		}
	}
}
