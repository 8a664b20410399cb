/*
 * Paged tutorial popup: once its scene is loaded, it finds its page text, button and mode objects
 * by id. Each Next click advances the page by posting a "pageN" event to the pages state machine.
 * Reaching the last page relabels Next as "Done", and one more click closes the popup. The close
 * button does not close at once: it posts the end-tutorial mode event, after which Yes closes and
 * No posts the tutorial mode event again.
 */
using Evtero;
using Evtero.Content;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;
using BrivaRix.Common.Screens.Popups;
using BrivaRix.Common.Utils;

namespace BrivaRix.Common.Screens.Tutorial
{
  public class TutorialPopupBase : Popup<Unit>
  {
    /// <summary>
    /// Event names posted to the PopUpMode state machine to switch between the tutorial view and
    /// the end view reached from the close button.
    /// </summary>
    private static class PopupModeState
    {
      public static readonly FastString Normal = FastString.Make("tutorial");
      public static readonly FastString End = FastString.Make("end_tutorial");
    }

    /// <summary>
    /// Event names for the Next button's state machine; Finish is posted once the last page is
    /// reached.
    /// </summary>
    private static class NextButtonState
    {
      public static readonly FastString Next = FastString.Make("up");
      public static readonly FastString Finish = FastString.Make("up2");
    }

    protected SceneObject _popUpMode;
    protected SceneObject _pages;
    protected TextSceneObject _line4;
    protected TextSceneObject _line3;
    protected TextSceneObject _line2;
    protected TextSceneObject _enumText;
    protected TextSceneObject _line1;
    protected Button _nextButton;
    protected Button _noBtn;
    protected Button _yesBtn;
    protected Button _closeBtn;
    protected TextSceneObject _nextBtnName;
    protected TextSceneObject _noBtnName;
    protected TextSceneObject _yesBtnName;

    /// <summary>
    /// Highest page number; pages are numbered from 1, which is the page shown first.
    /// </summary>
    private readonly int _pageCount;
    private int _pageNumber = 1;

    public TutorialPopupBase(
      IContentManager sharedContentManager,
      string sceneName,
      int pageCount)
      : base(sharedContentManager, sceneName)
    {
      _pageCount = pageCount;
    }

    protected override void InitializeComponents()
    {
      _popUpMode = _sceneObject.FindById<SceneObject>(FastString.Make("PopUpMode"));
      // Lookups are nested: the page texts are found under Pages, which is found under PopUpMode.
      _pages = _popUpMode.FindById<SceneObject>(FastString.Make("Pages"));
      _line4 = _pages.FindById<TextSceneObject>(FastString.Make("line4"));
      _line3 = _pages.FindById<TextSceneObject>(FastString.Make("line3"));
      _line2 = _pages.FindById<TextSceneObject>(FastString.Make("line2"));
      _enumText = _pages.FindById<TextSceneObject>(FastString.Make("EnumText"));
      _line1 = _pages.FindById<TextSceneObject>(FastString.Make("line1"));

      _nextButton = _popUpMode.FindById<Button>(FastString.Make("NextButton"));
      // Each label is searched inside its own button, because the Next, No and Yes buttons all use
      // the id BtnName.
      _nextBtnName = _nextButton.FindById<TextSceneObject>(FastString.Make("BtnName"));

      _noBtn = _popUpMode.FindById<Button>(FastString.Make("NoBtn"));
      _yesBtn = _popUpMode.FindById<Button>(FastString.Make("YesBtn"));
      _noBtnName = _noBtn.FindById<TextSceneObject>(FastString.Make("BtnName"));
      _yesBtnName = _yesBtn.FindById<TextSceneObject>(FastString.Make("BtnName"));

      _closeBtn = _sceneObject.FindById<Button>(FastString.Make("CloseBtn"));
    }

    protected override void OnInitialized()
    {
      _nextButton.Clicked += NextButtonOnClicked;
      _nextBtnName.Text = "Next";

      _yesBtn.Clicked += YesBtnOnClicked;
      _yesBtnName.Text = "Yes";

      _noBtn.Clicked += NoBtnOnClicked;
      _noBtnName.Text = "No";

      base.OnInitialized();
    }

    private void NoBtnOnClicked()
    {
      _popUpMode.PostStateMachineEvent(PopupModeState.Normal);
    }

    private void YesBtnOnClicked()
    {
      DoClose(Unit.Nothing);
    }

    protected override void OnClosePopupCliked()
    {
      // Switches the popup into end mode instead of closing; from there Yes closes it and No
      // returns to the tutorial view.
      _popUpMode.PostStateMachineEvent(PopupModeState.End);
    }

    private void NextButtonOnClicked()
    {
      // A click on the last page closes the popup, so with a page count of 1 the first click
      // closes it.
      if (_pageNumber == _pageCount)
      {
        DoClose(Unit.Nothing);
        return;
      }

      // Example with four pages: three clicks move from page 1 to 4, posting page2, page3 and
      // page4; the third click also switches the button to Done, and a fourth click closes the
      // popup.
      _pageNumber++;
      if (_pageNumber <= _pageCount)
      {
        string se = "page" + _pageNumber;
        _pages.PostStateMachineEvent(se);
      }

      if (_pageNumber == _pageCount)
      {
        _nextBtnName.Text = "Done";
        _nextButton.PostStateMachineEvent(NextButtonState.Finish);
      }
    }
  }
}
