/*
 * Big win popup that plays the default "show" state from the Popups/Bigwin scene.
 */
using Evtero;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;
using Evtero.States;

namespace BrivaRix.Common.Screens.Popups
{
    public class BigWinPopup : AnimPopup
    {
        public BigWinPopup() : base("Popups/Bigwin", "scene.object")
        {
        }
    }
}
