/*
 * Reports AdWords conversions on Android. Initialize reads the Android purchase label from dynamic
 * config and disables automated usage reporting for the conversion id. Purchases are reported only
 * when the base flag allows.
 */
using Android.Content;
using Com.Google.Ads.Conversiontracking;
using Slots.Common.Config;
using Slots.Common.GoogleAdWords;

namespace Slots.Android.GoogleAdWords
{
	public class GoogleAdWords : BaseGoogleAdWords
	{
		private readonly Context _context; 
		private DynamicConfig _dynamicConfig;

		public GoogleAdWords(Context context, DynamicConfig dynamicConfig) : base(dynamicConfig)
		{
			_context = context;
			_dynamicConfig = dynamicConfig;
		}

		public override void Initialize()
		{
 			base.Initialize();
			PurchaseConversationLabel = _dynamicConfig.Get<string>("other:adwords_payment_label_Android");
			AdWordsAutomatedUsageReporter.DisableAutomatedUsageReporting(_context, ConversionId);
		}

		public override void ReportInstall()
		{
		}

		public override void ReportPurchase(double cost)
		{
			if (IsNeedPaymentEvent)
				AdWordsConversionReporter.ReportWithConversionId(_context, ConversionId, PurchaseConversationLabel, string.Format("{0:0.00}", cost), true);
		}
	}
}
