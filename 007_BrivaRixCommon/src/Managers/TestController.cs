/*
 * Provides a hidden service menu for testing: a long tap in the top-left quarter of the screen
 * opens a service popup as a modal on the current stage's screen. The popup's events toggle the
 * running log display and forced payment-confirmation failures, change the game time multiplier,
 * send a test event naming the social network client type, upload logs, or end with an app reset.
 * Log upload gathers the two newest files from the NLog file target's folder, posts them with
 * device details through LogSender, and shows the reply in a popup. The _servicePopup field is
 * shared between the long-tap handler and SendLogs, so the reply appears above the service popup
 * while it is open.
 */
using System.Linq;
using System.Net.Http;
using BrivaRix.Common.Managers.Test;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Popups;
using Evtero;
using Evtero.Input;
using NLog;
using NLog.Targets;
using Slots.Common;
using Slots.Common.DeviceInfo;
using Slots.Common.Events;
using Slots.Common.Payments;
using Slots.Common.Utils;
using System;
using System.IO;
using System.Reflection;
using BrivaRix.Common.Stages;

namespace BrivaRix.Common.Managers
{
    public class TestController
    {
        private const string URL = "http://logs.example/logs/collect";
        private readonly IDebugDisplay _debugDisplay;
        private readonly ScreenFactory _screenFactory;
        private readonly StageManager _stageManager;
        private readonly IKeyValueStorage _settingsStorage;
        private readonly IDeviceInfo _deviceInfo;
        private readonly EventAggregator _eventAggregator;
        private readonly UserSettings _settings;
        private readonly IPlatform _platform;
        /// <summary>
        /// Non-null only between the service popup's creation and the close of its modal, so it
        /// tells SendLogs whether the menu is still showing.
        /// </summary>
        private ServicePopup _servicePopup;

        private GesturesGroup _gesturesGroup;

        public TestController(IDebugDisplay debugDisplay, ScreenFactory screenFactory, IPlatform platform, StageManager stageManager, IKeyValueStorage settingsStorage, IDeviceInfo deviceInfo, EventAggregator eventAggregator, UserSettings settings)
        {
            _debugDisplay = debugDisplay;
            _screenFactory = screenFactory;
            _stageManager = stageManager;
            _settingsStorage = settingsStorage;
            _deviceInfo = deviceInfo;
            _eventAggregator = eventAggregator;
            _settings = settings;
            _platform = platform;

            // The long-tap gesture is created and hooked up once, here in the constructor, so the
            // service menu can be opened at any point for the rest of the controller's life.
            _gesturesGroup = new GesturesGroup(_platform.GameThreadEnvironment.SynchronizationContext)
            {
                TouchPanel = _platform.TouchPanel
            };
            _gesturesGroup.LongTap.Retain();
            _gesturesGroup.LongTap.Listener.LongTap += TouchPanelOnLongTap;

        }

        /// <summary>
        /// The catch-all keeps any exception from popup creation, display or reset from leaving
        /// this async void handler.
        /// </summary>
        private async void TouchPanelOnLongTap(Touch touch)
        {
            try
            {
                // Only the top-left quarter counts. On a 1920x1080 display, a tap opens the menu
                // only when X is below 480 and Y is below 270.
                if (touch.Location.X < _platform.DefaultGraphicsAdapter.CurrentDisplayMode.Width/4 && touch.Location.Y < _platform.DefaultGraphicsAdapter.CurrentDisplayMode.Height/4)
                {
                    // The field keeps the popup so SendLogs can show its result on top of it; it
                    // is cleared when the modal closes, before the disposal.
                    using (_servicePopup = await _screenFactory.ServicePopup())
                    {
                        _servicePopup.SetOptions(_debugDisplay.ShowRunningLog, PurchaseValidator.ConfirmPaymentShouldFail);
                        _servicePopup.ToggleLogs += PopupOnToggleLogs;
                        _servicePopup.TogglePurchaseShouldFail += PopupOnTogglePurchaseShouldFail;
                        _servicePopup.SendLogs += SendLogs;
                        _servicePopup.SendTestEvent += SendTestEvent;
                        _servicePopup.TimeMultiplicatorChanged += ServicePopupOnTimeMultiplicatorChanged;
                        _servicePopup.CurrentTimeMultiplicator = Static.Game.TimeMultiplicator;
                        // Control waits here until the modal closes. Only a ResetApp result acts
                        // further; any other result just lets the popup be disposed.
                        var result = await _stageManager.CurrentStage.Screen.ShowModal(_servicePopup);
                        _servicePopup = null;
                        if (result == ServicePopupResult.ResetApp)
                        {
                            ResetApp();
                        }
                    }
                }
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// The popup was given the current multiplier before showing, so this receives the user's
        /// new value and applies it to the game.
        /// </summary>
        private void ServicePopupOnTimeMultiplicatorChanged(int i)
        {
            Static.Game.TimeMultiplicator = i;
        }

        private void SendTestEvent()
        {
            var network = _deviceInfo.SocialNetworkClientType.ToString();
            _eventAggregator.SendMessage(new TestEvent(network));
        }

        private async void SendLogs()
        {
            // The overlay stays up for the whole gather-and-upload step. Its key is disposed in
            // finally, so this happens on success or failure.
            var key = Static.OverlayManager.ShowGlobalOverlay("");

            string response;

            try
            {
                // The log folder is that of the first NLog file target's file name, rendered and
                // taken from the program's folder as NLog takes it; First throws if no file target
                // is configured.
                var finalTarget = LogManager.Configuration.AllTargets.OfType<FileTarget>().First();
                var logPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, finalTarget.FileName.Render(LogEventInfo.CreateNullEvent()));
                var logDirectory = Path.GetDirectoryName(logPath);
                // Every file in the folder is considered, not only log files. The two with the
                // latest creation time are kept, or fewer if the folder holds fewer.
                var logFiles = Directory.GetFiles(logDirectory)
                    .Select(f => new FileInfo(f))
                    .OrderByDescending(x => x.CreationTime)
                    .Take(2)
                    .ToArray();

                byte[][] logBytes = null;
                // Reading repeats until every file reads without an IOException; the files are
                // opened with ReadWrite sharing, so the logger's own open handle doesn't lock them.
                do
                {
                    try
                    {
                        logBytes = logFiles.Select(f =>
                            {
                                var bytes = new byte[f.Length];
                                using (var stream = new FileStream(f.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                                {
                                    stream.Read(bytes, 0, bytes.Length);
                                }
                                return bytes;
                            })
                            .ToArray();
                    }
                    catch (IOException)
                    {
                        // ignored
                    }
                } while (logBytes == null);

                // Four newline-separated lines, in this order: device name, OS name, OS version,
                // full app version. They are posted as the description field.
                var description = $"{_deviceInfo.DeviceName}\n{_deviceInfo.OsName}\n{_deviceInfo.OsVersion}\n{_deviceInfo.GetFullVersion()}";
                var logSender = new LogSender(URL);
                response = await logSender.SendLogs(logBytes, description);
            }
            catch (Exception e)
            {
                // Failures while locating or reading the files end up here. LogSender reports its
                // own failures as returned text, so either way the user sees a message.
                response = e.Message;
            }
            finally
            {
                key.Dispose();
            }

            var popup = await _screenFactory.GetGenericPopup();
            // The text is cut into pieces by SplitBy(120), and only the first three pieces are
            // shown.
            popup.WithText(response.SplitBy(120).Take(3).ToArray());
            popup.WithButtons("m'kay");
            // The field is read into a local once. If the service popup has closed during the
            // awaits above, the reply is shown on the current stage's screen instead.
            var servicePopup = _servicePopup;
            if (servicePopup != null)
            {
                await servicePopup.ShowModal(popup);
            }
            else
            {
                await _stageManager.CurrentStage.Screen.ShowModal(popup);
            }
        }

        /// <summary>
        /// Reached only when the service popup closes with ResetApp. It wipes the stored settings
        /// and the authentication GUID, then ends the process with exit code 0.
        /// </summary>
        private void ResetApp()
        {
            _settingsStorage.Clear();
            _settings.AuthenticationGuid = null;
            Environment.Exit(0);
        }

        private void PopupOnToggleLogs(bool logsOn)
        {
            _debugDisplay.ShowRunningLog = logsOn;
        }

        private void PopupOnTogglePurchaseShouldFail(bool confirmPaymentShouldFail)
        {
            PurchaseValidator.ConfirmPaymentShouldFail = confirmPaymentShouldFail;
        }
    }
}
