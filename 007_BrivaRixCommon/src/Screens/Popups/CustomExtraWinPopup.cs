using Evtero.Content;

namespace BrivaRix.Common.Screens.Popups
{
    /// <summary>
    /// A machine's own win animation: the scene the machine names, from its content, playing the
    /// animation state it names and closing itself when that is over.
    /// </summary>
    public class CustomExtraWinPopup : AnimPopup
    {
        public CustomExtraWinPopup(IContentManager contentManager, string path, string stateAnim)
            : base(contentManager, path)
        {
            _stateAnim = stateAnim;
        }
    }
}
