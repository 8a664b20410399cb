using System;
using Slots.Common.Authentication;
using Slots.Common.Authentication.Flow;
using Slots.Common.DeviceInfo;
using Slots.Common.Events;
using Slots.Common.Lobby.Model.Bonus;
using Slots.Common.Lobby.Model.Games;
using Slots.Common.Lobby.Model.UserInfo;

namespace Slots.Common
{
    /// <summary>
    /// The logged-in player as the client knows it: the session, the profile and level last read
    /// from the server, and the coins and experience the client counts in between.
    /// </summary>
    public class GameSession : IGameSession, IListener<MysteryGiftLevelLoadedEvent>
    {
        private readonly IDeviceInfo _deviceInfo;
        private double _currentExperience;

        public GameSession(IDeviceInfo deviceInfo)
        {
            _deviceInfo = deviceInfo;
        }

        public event Action<long> CoinsChanged = delegate { };
        public event Action<double> ExperienceChanged = delegate { };
        public event Action<int> LevelChanged = delegate { };

        public AuthenticationState AuthenticationState { get; set; }
        public SessionInfo SessionInfo { get; set; }

        /// <summary>
        /// The platform's client type for the way the player is logged in.
        /// </summary>
        public ClientType ClientType
        {
            get { return AuthenticationState == AuthenticationState.Authenticated ? _deviceInfo.SocialNetworkClientType : _deviceInfo.StandaloneClientType; }
        }

        public UserInfo UserInfo { get; private set; }
        public UserLevel UserLevel { get; private set; }

        public int CurrentLevel
        {
            get { return UserLevel == null ? 0 : UserLevel.level; }
        }

        public long CurrentCoins { get; private set; }

        public double CurrentExperience
        {
            get { return _currentExperience; }
            set
            {
                _currentExperience = value;
                ExperienceChanged(value);
            }
        }

        public UserBonusesResponse UserBonusInfo { get; set; }
        public GetGamesInfoResponse GamesInfo { get; set; }
        public DailyBonusInfoResponse DailyBonusInfo { get; set; }
        public bool DoubleXpFree { get; set; }
        public DateTime DoubleXpEndTime { get; private set; }
        public DateTime PersonalOfferEndTime { get; set; }
        public long FacebookRewardCoins { get; set; }
        public long WelcomeBonus { get; set; }
        public long WelcomeBonusSocial { get; set; }
        public int MysteryGiftLevel { get; private set; }

        public void AddToCoins(long amount)
        {
            SetCoins(CurrentCoins + amount);
        }

        public void AddToCoinsFromSlot(long amount)
        {
            SetCoins(CurrentCoins + amount);
        }

        public void SetCoins(long balance)
        {
            CurrentCoins = balance;
            CoinsChanged(balance);
        }

        /// <summary>
        /// Takes the profile the server sent: its balance, experience and level (raising
        /// LevelChanged when the level moved) and the end of a running double XP.
        /// </summary>
        public void UpdateUserInfo(GetUserInfoResponse response)
        {
            var oldLevel = CurrentLevel;
            UserInfo = response.userInfo;
            UserLevel = response.userLevel;
            SetCoins(response.userInfo.balance);
            CurrentExperience = response.userLevel.experience;
            var multiplier = response.userInfo.GetFeature<XPMultiplier>();
            DoubleXpEndTime = multiplier != null && multiplier.Status == FeatureStatus.Activated
                ? DateTime.Now.AddMilliseconds(multiplier.timeToEnd)
                : DateTime.MinValue;
            if (CurrentLevel != oldLevel)
                LevelChanged(CurrentLevel);
        }

        void IListener<MysteryGiftLevelLoadedEvent>.Handle(MysteryGiftLevelLoadedEvent message)
        {
            MysteryGiftLevel = message.Level;
        }
    }
}
