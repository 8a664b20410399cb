/*
 * Tutorial popup variant that loads the tutorial scene and passes four as its page count.
 */
using Evtero.Content;

namespace BrivaRix.Common.Screens.Tutorial
{
  public class TutorialPopup : TutorialPopupBase
  {
    public TutorialPopup(IContentManager popupContentManager)
      : base(popupContentManager, "sceneTutorial.object", 4)
    {
    }
  }
}
