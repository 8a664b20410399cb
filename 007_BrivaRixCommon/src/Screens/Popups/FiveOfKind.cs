/*
 * Popup that plays the default "show" state from the five-of-a-kind scene.
 */
namespace BrivaRix.Common.Screens.Popups
{
    public class FiveOfKind : AnimPopup
    {
        public FiveOfKind() : base("Popups/Five_of_a_kind", "scene.object")
        {
        }
    }
}
