/*
 * Popup built from the daily bonus scene, with all behaviour inherited from UniversalSimplePopup.
 */
using Evtero.Content;

namespace BrivaRix.Common.Screens.Popups
{
    public class GetMorePopup : UniversalSimplePopup
    {
        public GetMorePopup(IContentManager sharedContentManager) : base(sharedContentManager, "sceneDailyBonusPopup.object") {}
    }
}
