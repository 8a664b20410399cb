/*
 * Drives a service popup of test controls that share the server selector's scene. Four speed
 * checkboxes act as one radio group for the time multiplier 1, 2, 4 or 8 and report every change
 * through TimeMultiplicatorChanged. The logs and payment-failure checkboxes use an inverted state,
 * where Down means disabled: SetOptions writes the negated flags and click handlers report the
 * negated Down value. Two buttons only raise SendTestEvent or SendLogs, and Reset closes the popup
 * with ResetApp. The public events start with empty handlers, so raising them needs no null check.
 */
using System;
using System.Linq;
using Evtero;
using Evtero.Content;
using Evtero.Graphics;
using Evtero.Input;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;
using BrivaRix.Common.Utils;

namespace BrivaRix.Common.Screens.Popups
{
  [SceneResource("Popups/sceneServicePopup.object", ScreenConstructor.SharedCM)]
  public class ServicePopup: Popup<ServicePopupResult>
  {
    private TextSceneObject _str1Text;
    private TextSceneObject _str0Text;
    private TextSceneObject _titleText;
    private SceneObject _placeForItem;
    private CheckBox _paymentFailedCheckbox;
    private CheckBox _speedCheckbox3;
    private CheckBox _speedCheckbox2;
    private CheckBox _speedCheckbox1;
    private CheckBox _speedCheckbox0;
    private Button _btn2;
    private Button _sendLogsBtn;
    private Button _mainButton;
    private CheckBox _logsCheckbox;
    private Button _closeBtn;
    private TextSceneObject _paymentFailedCheckboxBtnName0;
    private TextSceneObject _logsCheckboxBtnName0;
    private TextSceneObject _speedCheckbox3BtnName;
    private TextSceneObject _speedCheckbox2BtnName;
    private TextSceneObject _speedCheckbox1BtnName;
    private TextSceneObject _speedCheckbox0BtnName;
    private TextSceneObject _btn2BtnName;
    private TextSceneObject _sendLogsBtnBtnName;
    private TextSceneObject _mainButtonBtnName;

    /// <summary>
    /// The empty default handler keeps the event non-null even when nothing has subscribed.
    /// </summary>
    public event Action<bool> ToggleLogs = param0 => {};

    public event Action<bool> TogglePurchaseShouldFail = param0 => {};

    public event Action SendTestEvent = () => {};

    public event Action SendLogs = () => {};

    public event Action<int> TimeMultiplicatorChanged = param0 => {};

    public ServicePopup(IContentManager popupContentManager)
      : base(popupContentManager, "sceneServicePopup.object")
    {
    }

    /// <summary>
    /// Reads the checkboxes in ascending order, so the first one that is Down wins; when none is
    /// Down the result falls back to 1.
    /// </summary>
    public int CurrentTimeMultiplicator
    {
      get
      {
        if (_speedCheckbox0.Down)
          return 1;
        if (_speedCheckbox1.Down)
          return 2;
        if (_speedCheckbox2.Down)
          return 4;
        if (_speedCheckbox3.Down)
          return 8;
        return 1;
      }
      // Sets only the matching checkbox Down, leaving the others and the event untouched; any
      // unmapped value, for example 3, selects the 1X checkbox through the default case.
      set
      {
        switch (value)
        {
          case 1:
          default:
            _speedCheckbox0.Down = true;
            break;
          case 2:
            _speedCheckbox1.Down = true;
            break;
          case 4:
            _speedCheckbox2.Down = true;
            break;
          case 8:
            _speedCheckbox3.Down = true;
            break;
        }
      }
    }

    protected override void InitializeComponents()
    {
      base.InitializeComponents();

      _str1Text = _sceneObject.FindById<TextSceneObject>(FastString.Make("Str1Text"));
      _str0Text = _sceneObject.FindById<TextSceneObject>(FastString.Make("Str0Text"));
      _titleText = _sceneObject.FindById<TextSceneObject>(FastString.Make("TitleText"));
      _placeForItem = _sceneObject.FindById<SceneObject>(FastString.Make("PlaceForItem"));
      _paymentFailedCheckbox = _sceneObject.FindById<CheckBox>(FastString.Make("PaymentFailedCheckbox"));
      _speedCheckbox3 = _sceneObject.FindById<CheckBox>(FastString.Make("SpeedCheckbox3"));
      _speedCheckbox2 = _sceneObject.FindById<CheckBox>(FastString.Make("SpeedCheckbox2"));
      _speedCheckbox1 = _sceneObject.FindById<CheckBox>(FastString.Make("SpeedCheckbox1"));
      _speedCheckbox0 = _sceneObject.FindById<CheckBox>(FastString.Make("SpeedCheckbox0"));
      _btn2 = _sceneObject.FindById<Button>(FastString.Make("Btn2"));
      _sendLogsBtn = _sceneObject.FindById<Button>(FastString.Make("SendLogsBtn"));
      _mainButton = _sceneObject.FindById<Button>(FastString.Make("MainButton"));
      _logsCheckbox = _sceneObject.FindById<CheckBox>(FastString.Make("LogsCheckbox"));
      _closeBtn = _sceneObject.FindById<Button>(FastString.Make("CloseBtn"));
      _paymentFailedCheckboxBtnName0 = _paymentFailedCheckbox.FindById<TextSceneObject>(FastString.Make("BtnName0"));
      _logsCheckboxBtnName0 = _logsCheckbox.FindById<TextSceneObject>(FastString.Make("BtnName0"));
      _speedCheckbox3BtnName = _speedCheckbox3.FindById<TextSceneObject>(FastString.Make("BtnName"));
      _speedCheckbox2BtnName = _speedCheckbox2.FindById<TextSceneObject>(FastString.Make("BtnName"));
      _speedCheckbox1BtnName = _speedCheckbox1.FindById<TextSceneObject>(FastString.Make("BtnName"));
      _speedCheckbox0BtnName = _speedCheckbox0.FindById<TextSceneObject>(FastString.Make("BtnName"));
      _btn2BtnName = _btn2.FindById<TextSceneObject>(FastString.Make("BtnName"));
      _sendLogsBtnBtnName = _sendLogsBtn.FindById<TextSceneObject>(FastString.Make("BtnName"));
      _mainButtonBtnName = _mainButton.FindById<TextSceneObject>(FastString.Make("BtnName"));
    }

    protected override void OnInitialized()
    {
      base.OnInitialized();

      _mainButton.Clicked += ResetBtnOnClicked;
      _logsCheckbox.Clicked += LogCheckboxOnClicked;
      _paymentFailedCheckbox.Clicked += PurchaseFailedCheckboxClicked;
      _sendLogsBtn.Clicked += SendLogsClicked;
      // Each handler below only forwards to a public event, except Reset, which closes the popup.
      _btn2.Clicked += Btn2OnClicked;

      _speedCheckbox0BtnName.Text = "1X >";
      _speedCheckbox1BtnName.Text = "2X >>";
      _speedCheckbox2BtnName.Text = "4X >>";
      _speedCheckbox3BtnName.Text = "8X >>";
      // Each lambda passes its own checkbox and the multiplier it stands for, so one handler
      // serves the whole group.
      _speedCheckbox0.Clicked += () => CheckBoxClick(_speedCheckbox0, 1);
      _speedCheckbox1.Clicked += () => CheckBoxClick(_speedCheckbox1, 2);
      _speedCheckbox2.Clicked += () => CheckBoxClick(_speedCheckbox2, 4);
      _speedCheckbox3.Clicked += () => CheckBoxClick(_speedCheckbox3, 8);
      _btn2BtnName.Text = "Adx test";
      _mainButtonBtnName.Text = "Reset";
      _sendLogsBtnBtnName.Text = "Send logs";
    }

    /// <summary>
    /// Reads sender.Down after the click. For example, clicking 4X while 1X is down leaves 4X down,
    /// clears the other three and reports 4. Clicking 4X again releases it, so the 1X checkbox is
    /// pushed down and 1 is reported, and the group never ends with nothing selected.
    /// </summary>
    private void CheckBoxClick(CheckBox sender, int speed)
    {
      var checkboxes = new[] {_speedCheckbox0, _speedCheckbox1, _speedCheckbox2, _speedCheckbox3};
      if (sender.Down)
      {
        // Uses reference comparison to skip the sender, so only the other three are cleared.
        foreach (var item in checkboxes.Where(x => x != sender))
          item.Down = false;
        TimeMultiplicatorChanged(speed);
      }
      else
      {
        _speedCheckbox0.Down = true;
        TimeMultiplicatorChanged(1);
      }
    }

    private void Btn2OnClicked()
    {
      SendTestEvent();
    }

    private void SendLogsClicked()
    {
      SendLogs();
    }

    private void LogCheckboxOnClicked()
    {
      // Reports the negation of Down, matching SetOptions, which stores Down = !showRunningLog.
      ToggleLogs(!_logsCheckbox.Down);
    }

    private void PurchaseFailedCheckboxClicked()
    {
      // Uses the same inversion as the logs checkbox: Down means purchase failure is off.
      TogglePurchaseShouldFail(!_paymentFailedCheckbox.Down);
    }

    private void ResetBtnOnClicked()
    {
      DoClose(ServicePopupResult.ResetApp);
    }

    /// <summary>
    /// Sets the initial checkbox state without raising ToggleLogs or TogglePurchaseShouldFail. Call
    /// it after initialization, once the checkboxes have been found.
    /// </summary>
    public void SetOptions(bool showRunningLog, bool confirmPurchaseShouldFail)
    {
      _logsCheckbox.Down = !showRunningLog;
      _paymentFailedCheckbox.Down = !confirmPurchaseShouldFail;
    }
  }
}
