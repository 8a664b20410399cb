/*
 * Carries how the settings popup closed, plus the sound and notification choices as on-flags read
 * from its checkboxes at that moment.
 */
namespace BrivaRix.Common.Screens.Popups
{
    public class SettingsPopupResult
    {
        public SettingsPopupResult(SettingsPopupResultType resultType, bool soundOn, bool notificationsOn)
        {
            SoundOn = soundOn;
            NotificationsOn = notificationsOn;
            ResultType = resultType;
        }

        public bool SoundOn { get; set; }

        public bool NotificationsOn { get; set; }

        public SettingsPopupResultType ResultType { get; set; }
    }
}
