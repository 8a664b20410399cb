/*
 * Tutorial popup variant that loads the in-game tutorial scene and passes seven as its page count.
 */
using Evtero.Content;
using Evtero.Scene;

namespace BrivaRix.Common.Screens.Tutorial
{
  public class TutorialInGamePopup : TutorialPopupBase
  {
    public TutorialInGamePopup(IContentManager popupContentManager)
      : base(popupContentManager, "sceneTutorialInGame.object", 7)
    {
    }
  }
}
