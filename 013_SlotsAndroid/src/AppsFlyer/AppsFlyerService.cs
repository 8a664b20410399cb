/*
 * Reports the install to AppsFlyer. The key is set from the base class's GetAppsFlyerDevId value
 * before tracking is sent with the stored Android context.
 */
using Android.Content;
using Com.Appsflyer;
using Slots.Common.AppsFlyer;
using Slots.Common.Config;

namespace Slots.Android.AppsFlyer
{
	public class AppsFlyerService : AppsFlyerBase
	{
		private Context _androidContext;

		public AppsFlyerService(Context androidContext, DynamicConfig config)
		: base(config)
		{
			_androidContext = androidContext;
		}
		
		public override void TrackInstall()
		{
			AppsFlyerLib.SetAppsFlyerKey(this.GetAppsFlyerDevId());
			AppsFlyerLib.SendTracking(_androidContext);
		}
	}  
}
