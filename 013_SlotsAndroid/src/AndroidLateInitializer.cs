/*
 * Provides the Android binding of the shared late initializer. It takes the platform's service
 * implementations and passes them unchanged to the base, adding no behaviour of its own.
 */
using Slots.Common;
using Slots.Common.AdExchange;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.DeviceInfo;
using Slots.Common.GoogleAdWords;
using Slots.Common.Notifications;

namespace Slots.Android
{
	public class AndroidLateInitializer : LateInitializerBase
	{
		public AndroidLateInitializer (IGalmeriaService galmeriaService, IAdxService adXService,
			PerionServiceBase perionService, ISocialService socialService,
			UserSettings userSettings, IGoogleAdWords googleAdWords)
			: base(galmeriaService, adXService, perionService, socialService, userSettings, googleAdWords)
		{}
	}
}
