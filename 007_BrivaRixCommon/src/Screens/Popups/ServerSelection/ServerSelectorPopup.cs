/*
 * Shows a popup that lists server configurations and returns the one the user picks. SetData
 * stores the caller's list, wraps it in a list model, builds a table view inside the PlaceForItem
 * anchor and subscribes to row taps. A tap clears IsSelected on every entry, sets it on the tapped
 * row's entry, invalidates the model and shows the OK button only while some entry is selected. OK
 * closes the popup with the first selected configuration as its result. SetData must run after
 * InitializeComponents and before any tap, OK click or Dispose, because those read the fields it
 * sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evtero;
using Evtero.Content;
using Evtero.MVC;
using Index = Evtero.MVC.Index;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;
using BrivaRix.Common.Utils;

namespace BrivaRix.Common.Screens.Popups.ServerSelection
{
  /// <summary>
  /// Loads the same scene resource as ServicePopup; OnInitialized then posts the "server_selection"
  /// state-machine event to that scene.
  /// </summary>
  [SceneResource("Popups/sceneServicePopup.object", ScreenConstructor.SharedCM)]
  public class ServerSelectorPopup : Popup<ServerSelectionPopupResult>
  {
    /// <summary>
    /// Created in SetData and disposed together with _scroll in Dispose.
    /// </summary>
    private ServerConfigurationBinding _binding;
    /// <summary>
    /// The caller's own list, kept by reference, so the IsSelected flags written here are visible
    /// to the caller too.
    /// </summary>
    private List<ServerConfiguration> _list;
    /// <summary>
    /// Wraps the same list as _list, so Invalidate is enough to show flag changes made directly on
    /// the items.
    /// </summary>
    private SimpleListModel<ServerConfiguration> _model;
    private global::Evtero.SceneV2.Widgets.TableView _scroll;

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

    public ServerSelectorPopup(IContentManager popupContentManager)
      : base(popupContentManager, "sceneServicePopup.object")
    {
    }

    /// <summary>
    /// Label lookups search inside their parent widget, so each widget must be found before its
    /// label.
    /// </summary>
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

      // Sent to the shared scene after base initialization, once _sceneObject exists.
      _sceneObject.PostStateMachineEvent("server_selection");

      _mainButton.Clicked += OkBtnOnClicked;
      _mainButtonBtnName.Text = "OK";
    }

    private void OkBtnOnClicked()
    {
      // First throws if nothing is selected; UpdateOkButton keeps the button hidden in that case,
      // so a visible button implies a selection.
      DoClose(new ServerSelectionPopupResult {Server = _list.First(x => x.IsSelected)});
    }

    /// <summary>
    /// Must be called once, before the popup is used; a second call adds another table and drops
    /// the previous binding and table without disposing them.
    /// </summary>
    public void SetData(List<ServerConfiguration> list)
    {
      _list = list;
      _model = new SimpleListModel<ServerConfiguration>(list);
      _binding = new ServerConfigurationBinding(_contentManager);
      // The table takes the anchor's model size and is then added as the anchor's child.
      _scroll = UIUtils.CreateList(_binding, _placeForItem.Model.Size, 1);
      _scroll.DataModel = _model;
      _scroll.DrawOrder = int.MaxValue;
      _scroll.IndexTouchUp += ScrollOnIndexTapped;
      _placeForItem.AddChild(_scroll);
      // Visibility follows the incoming flags, so a list that already has a selected entry shows
      // OK at once.
      UpdateOkButton();
    }

    private void ScrollOnIndexTapped(Index index)
    {
      // The row is used directly as an index into _list, which holds because the model wraps that
      // same list in the same order.
      var row = index.Row;
      // Clearing every flag first keeps at most one entry selected; for three entries with row 2
      // tapped, the flags become false, false, true.
      foreach (var item in _list)
        item.IsSelected = false;

      _list[row].IsSelected = true;
      // Needed so the table redraws rows whose flags changed.
      _model.Invalidate();
      UpdateOkButton();
    }

    private void UpdateOkButton()
    {
      _mainButton.Visible = _list.Any(x => x.IsSelected);
    }

    /// <summary>
    /// Disposes the table and binding created in SetData, so SetData must have run before this.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        _scroll.Dispose();
        _binding.Dispose();
      }

      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Carries the chosen configuration back to the popup's caller.
  /// </summary>
  public class ServerSelectionPopupResult
  {
    public ServerConfiguration Server { get; set; }
  }
}
