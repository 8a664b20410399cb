/*
 * Mega win popup; unlike the other win popups here, it plays the "anim" state instead of "show".
 */
using Evtero;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;
using Evtero.States;

namespace BrivaRix.Common.Screens.Popups
{
    public class MegaWinPopup : AnimPopup
    {
        public MegaWinPopup() : base("Popups/Megawin", "scene.object")
        {
            _stateAnim = "anim";
        }
    }
}
