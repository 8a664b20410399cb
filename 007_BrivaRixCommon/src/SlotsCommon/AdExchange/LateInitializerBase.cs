using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.DeviceInfo;
using Slots.Common.GoogleAdWords;
using Slots.Common.Notifications;

namespace Slots.Common.AdExchange
{
    /// <summary>
    /// Starts the push service and the ad trackers once the player is in, and refreshes the inbox
    /// and the install referral each time the lobby shows.
    /// </summary>
    public abstract class LateInitializerBase : ILateInitializer
    {
        private readonly IGalmeriaService _galmeriaService;
        private readonly IAdxService _adXService;
        private readonly PerionServiceBase _perionService;
        private readonly IGoogleAdWords _googleAdWords;

        protected LateInitializerBase(IGalmeriaService galmeriaService, IAdxService adXService, PerionServiceBase perionService,
            ISocialService socialService, UserSettings userSettings, IGoogleAdWords googleAdWords)
        {
            _galmeriaService = galmeriaService;
            _adXService = adXService;
            _perionService = perionService;
            _googleAdWords = googleAdWords;
        }

        public void Initialize()
        {
            _galmeriaService.Initialize();
            _adXService.Initialize();
            _perionService.Initialize();
            _googleAdWords.Initialize();
        }

        public void Refresh()
        {
            _galmeriaService.Refresh();
            _adXService.RefreshAdXReferral();
        }
    }
}
