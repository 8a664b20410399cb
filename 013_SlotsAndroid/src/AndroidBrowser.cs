/*
 * Opens external URIs and store pages through Android view intents. The abstract rate-us base
 * fills the subclass's market template with the app's package name. The Google and Amazon
 * subclasses supply only that template, and the update page reuses the rate page.
 */
using Android.Content;
using Android.Net;
using Slots.Common;
using Slots.Common.Config;

namespace Slots.Android
{
	public abstract class AndroidRateUs : global::Slots.Common.IApplicationMarketplace
	{
		readonly Context _context;

		public abstract string MarketLinkTemplate { get; }

		protected AndroidRateUs(Context ctx)
		{
			_context = ctx;
		}

		public void OpenRatePage()
		{
			var uri = string.Format (MarketLinkTemplate, _context.ApplicationInfo.PackageName);
			var intent = new Intent (Intent.ActionView, Uri.Parse (uri));
			_context.StartActivity (intent);
		}

		public void OpenUpdatePage()
		{
			OpenRatePage();
		}
	}

	public class AndroidBrowser : IBrowser
	{
		private readonly Context _context;

		public AndroidBrowser(Context context)
		{
			_context = context;
		}

		public void BrowseUri(string uri)
		{
			var intent = new Intent (Intent.ActionView, Uri.Parse (uri));
			_context.StartActivity (intent);
		}
	}

	public class AndroidGoogleRateUs : AndroidRateUs
	{
		public AndroidGoogleRateUs(Context ctx)
			: base(ctx)
		{
		}

		public override string MarketLinkTemplate { get { return "market://details?id={0}"; } }
	}

	public class AndroidAmazonRateUs : AndroidRateUs
	{
		public AndroidAmazonRateUs(Context ctx)
			: base(ctx)
		{ }


		public override string MarketLinkTemplate { get { return "amzn://apps/android?p={0}"; } }
	}
}
