/*
 * Listens to bonus, user, authentication and pause/resume events and turns them into one local
 * reminder for when the next bonus becomes available. The event handlers only cache state. Gradual
 * bonus data goes into an amount and end time. Special bonus data goes into a prebuilt message and
 * end time. Scheduling happens only when the game pauses, and a feature flag decides which of the
 * two cached tracks is used. Resuming the game cancels the pending notification. If no bonus data
 * has arrived before a pause, the chosen track schedules nothing.
 */
using System;
using BrivaRix.Common.FeaturesChecker;

namespace BrivaRix.Common.Notifications {
    using NLog;
    using System.Linq;
    using System.Text;
    using Slots.Common;
    using Slots.Common.Events;
    using Slots.Common.Lobby.Model.Bonus;
    using Slots.Common.Lobby.Model.Bonus.Info;
    using Slots.Common.Notifications;
    using Slots.Common.Utils;

    public class LocalNotificationsScheduler : IListener<GradualBonusLoadedEvent>,
                                      IListener<UserBonusesLoadedEvent>, IListener<UserBonusCollectedEvent>,
                                      IListener<UserInfoLoadedEvent>, IListener<AuthenticationStateChangedEvent>, IListener<GamePausedEvent>,
                                      IListener<GameResumedEvent>
                                      
    {
        protected static readonly Logger Log = LogManager.GetCurrentClassLogger();
        public const string GradualBonusNotificationTitle = "Collect coins";

        private readonly Slots.Common.DeviceInfo.UserSettings _userSettings;
        private readonly INotificationProcessor _notificationProcessor;
        private readonly FeaturesChecker.FeaturesChecker _featuresChecker;

        /// <summary>
        /// Gradual-bonus state, written by the GradualBonusLoadedEvent handler and read by the
        /// gradual track.
        /// </summary>
        private long _bonusAmount;
        private DateTime _bonusEndTime;
        private bool _hasBonusInfo;
        /// <summary>
        /// Used only to personalise the gradual greeting, and only when the account is a social
        /// network one.
        /// </summary>
        private string _userName;
        private bool _isSocialNetworkAccount;

        /// <summary>
        /// Special-bonus state, filled by the super or hourly setup methods. The message text is
        /// fixed when the event arrives, not when the game pauses.
        /// </summary>
        private LocalNotificationMessage _newBonusMessage;
        private DateTime _newBonusEndTime;
        private bool _hasNewBonusInfo;

        public LocalNotificationsScheduler( Slots.Common.DeviceInfo.UserSettings userSettings, INotificationProcessor notificationProcessor, FeaturesChecker.FeaturesChecker featuresChecker ) {
            this._userSettings = userSettings;
            this._notificationProcessor = notificationProcessor;
            this._featuresChecker = featuresChecker;
        }

        /// <summary>
        /// Only one track runs per pause. When the flag is on, any cached gradual data is ignored,
        /// and the reverse also holds.
        /// </summary>
        private void ScheduleBonusNotification() {
            if ( this._featuresChecker.IsEnabled( FeatureType.HourlyAndSuperBonus ) ) {
                this.ScheduleHourlyBonusNotification();
                return;
            }
            this.ScheduleGradualBonusNotification();
        }

        private void ScheduleGradualBonusNotification() {
            // Returns before cancelling, so with notifications disabled or no data yet, a
            // previously scheduled notification is left untouched.
            if ( !this._hasBonusInfo || !this._userSettings.NotificationsEnabled ) {
                return;
            }

            LocalNotificationMessage notification = GetGradualBonusNotification();
            // Cancellation comes before the time check, so a notification is cancelled even when
            // the bonus is already due and nothing new gets scheduled.
            this._notificationProcessor.CancelNotification();
            // Example: the end time is 10:30 and the pause happens at 10:00, so the delay is 30
            // minutes. If 10:30 has passed, the span is zero or negative and nothing is scheduled.
            TimeSpan timeToNextBonus = this._bonusEndTime - DateTime.Now;
            if(timeToNextBonus.TotalMilliseconds > 1)
                this._notificationProcessor.ScheduleNotification( notification, timeToNextBonus );
        }

        private void ScheduleHourlyBonusNotification() {
            if ( !this._hasNewBonusInfo || !this._userSettings.NotificationsEnabled ) {
                return;
            }

            LocalNotificationMessage notification = this._newBonusMessage;
            this._notificationProcessor.CancelNotification();
            TimeSpan timeToNextBonus = this._newBonusEndTime - DateTime.Now;
            if ( timeToNextBonus.TotalMilliseconds > 1 )
                this._notificationProcessor.ScheduleNotification( notification, timeToNextBonus );
        }

        private LocalNotificationMessage GetGradualBonusNotification() {
            var message = new StringBuilder();

            // Falls back to a plain greeting when the account is not a social network one or no
            // first name has been received.
            if (this._isSocialNetworkAccount && !string.IsNullOrEmpty(this._userName)) {
                message.AppendFormat("Hi {0}!", this._userName);
            }
            else {
                message.Append("Hi!");
            }

            message.AppendFormat(" Your bonus of {0} coins is waiting for you in the lobby.", this._bonusAmount.ToShortenedString(4));

            return new LocalNotificationMessage {
                Title = GradualBonusNotificationTitle,
                Message = message.ToString()
            };
        }

        void IListener<GradualBonusLoadedEvent>.Handle( GradualBonusLoadedEvent message ) {
            // Example: amount 50 and totalInterval 12 give a bonus of 600 coins.
            this._bonusAmount = message.Response.amount * message.Response.totalInterval;
            // Stored as an absolute time at load, so time spent playing before the pause is
            // subtracted automatically. A negative timeToEnd is clamped to zero, which means the
            // bonus is ready now.
            this._bonusEndTime = DateTime.Now + TimeSpan.FromSeconds( Math.Max( message.Response.timeToEnd, 0 ) );
            this._hasBonusInfo = true;
        }

        void IListener<UserBonusCollectedEvent>.Handle(UserBonusCollectedEvent message) {
            // Only SPECIAL_BONUS collections that carry bonusInfo update the reminder. Other bonus
            // types leave it unchanged.
            if (message.Response.bonusType == "SPECIAL_BONUS" && message.Response.bonusInfo != null) {
                BonusInfo bonus = message.Response.bonusInfo;

                // A counter of 4 selects the super bonus wheel reminder. Any other value selects
                // the hourly coins reminder built from bonusValue.
                if (bonus.specialBonusCounter == 4) {
                    this.SetupSuperBonusNotification(bonus.timeToNextBonus);
                }
                else {
                    this.SetupHourlyBonusNotification(bonus.timeToNextBonus, message.Response.bonusValue);
                }
            }
        }

        void IListener<UserBonusesLoadedEvent>.Handle(UserBonusesLoadedEvent message) {
            // Uses the first SPECIAL_BONUS entry. The type test also skips entries whose bonusInfo
            // is null or of another type.
            Bonus bonus = message.Response.userBonuses.FirstOrDefault(b => b.bonusType == "SPECIAL_BONUS");
            if (bonus != null && bonus.bonusInfo is BonusInfo) {
                BonusInfo info = (BonusInfo)bonus.bonusInfo;

                if (info.specialBonusCounter == 4) {
                    this.SetupSuperBonusNotification(info.timeToNextBonus);
                }
                else {
                    this.SetupHourlyBonusNotification(info.timeToNextBonus, bonus.bonusValue);
                }
            }
        }
        private void SetupSuperBonusNotification(long timeToNextBonus) {
            _newBonusMessage = new LocalNotificationMessage
            {
                Title = "Play Your Super Bonus",
                Message = "It's time for a spin on the Super Bonus Wheel!"
            };
            // Clamping to zero makes an overdue bonus count as ready immediately, and the
            // pause-time check then skips scheduling.
            this._newBonusEndTime = DateTime.Now + TimeSpan.FromSeconds(Math.Max(timeToNextBonus, 0));
            this._hasNewBonusInfo = true;
        }

        private void SetupHourlyBonusNotification(long timeToNextBonus, long bonusValue) {
            _newBonusMessage = new LocalNotificationMessage
            {
                Title = "Collect Your Bonus",
                Message = string.Format("You've got {0} FREE Coins waiting for you in the Lobby!", bonusValue.ToShortenedString(4))
            };
            this._newBonusEndTime = DateTime.Now + TimeSpan.FromSeconds(Math.Max(timeToNextBonus, 0));
            this._hasNewBonusInfo = true;
        }

        void IListener<UserInfoLoadedEvent>.Handle( UserInfoLoadedEvent message ) {
            this._userName = message.Response.userInfo.userFirstName;
        }

        void IListener<AuthenticationStateChangedEvent>.Handle( AuthenticationStateChangedEvent message ) {
            // Recomputed on every state change, so moving to a non-social state turns the
            // personalised greeting off again.
            this._isSocialNetworkAccount = message.AuthenticationState == Slots.Common.Authentication.Flow.AuthenticationState.SocialNetwork;
        }


        void IListener<GameResumedEvent>.Handle(GameResumedEvent message) {
            _notificationProcessor.CancelNotification();
        }
      
        void IListener<GamePausedEvent>.Handle(GamePausedEvent message) {
            // A pause is the only event in this class that triggers scheduling.
            ScheduleBonusNotification();
        }
    }
}
