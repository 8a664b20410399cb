/*
 * Bundles the data a lobby stage is opened with: the user's info, daily and gradual bonus
 * responses, the user's bonuses, in-app messages, new and returning user flags, a coin reward
 * amount, a scroll location and a golden-room flag.
 */
using System.Collections.Generic;

using Slots.Common.Lobby.Model.Bonus;
using Slots.Common.Lobby.Model.UserInfo;
using Slots.Common.Lobby.Model.InApp;

namespace BrivaRix.Common.Stages.Lobby
{
	public class LobbyStageParams : StageParamsBase
	{
		public GetUserInfoResponse UserInfo { get; set; }
		public DailyBonusInfoResponse DailyBonus { get; set; }
		public GradualBonusInfoResponse GradualBonusInfo { get; set; }
        public UserBonusesResponse UserBonusesInfo { get; set; }
        public IReadOnlyCollection<MessageItem> InAppMessages { get; set; }
        /// <summary>
        /// Filled from the constructor's facebookReward argument.
        /// </summary>
        public long FacebookRewardCoins {get; set;}
        public bool IsGoldenRoom {get; set;}
        public bool IsNewUser {get; set;}
        public bool IsReturningUser {get; set;}
        public LobbyScrollLocation ScrollLocation { get; set; }

		/// <summary>
		/// Stores each argument as given in its matching property, with no checks. The argument
		/// order differs from the property order (isGoldenRoom comes last), so callers must match
		/// by position. Every property keeps a public setter, so values can still be changed after
		/// construction.
		/// </summary>
		public LobbyStageParams(
            GetUserInfoResponse userInfo,
            DailyBonusInfoResponse dailyBonus,
            GradualBonusInfoResponse gradualBonusInfo,
            UserBonusesResponse userBonusesInfo,
            IReadOnlyCollection<MessageItem> inAppMessages,
            bool isNewUser,
            bool isReturningUser,
            long facebookReward,
            LobbyScrollLocation scrollLocation,
            bool isGoldenRoom)
		{
			UserInfo = userInfo;
			DailyBonus = dailyBonus;
			GradualBonusInfo = gradualBonusInfo;
            UserBonusesInfo = userBonusesInfo;
            InAppMessages = inAppMessages;
            IsNewUser = isNewUser;
            IsReturningUser = isReturningUser;
            FacebookRewardCoins = facebookReward;
            ScrollLocation = scrollLocation;
            IsGoldenRoom = isGoldenRoom;
		}
	}
}
