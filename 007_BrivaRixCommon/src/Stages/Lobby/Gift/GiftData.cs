/*
 * Holds one gift's coupon, state, sender and bonus fields as settable properties, along with two
 * dependencies passed to the constructor. One is a function that builds an avatar URI for a
 * requested size. The other is a game session whose user level is read each time it is requested.
 */
using System;

using Evtero;

using Slots.Common;
using Slots.Common.Lobby.Model.Gifts;
using Slots.Common.Lobby.Model.UserInfo;

namespace BrivaRix.Common.Stages.Lobby.Gift
{
    public class GiftData
    {
        #region props

        public Coupon RawCoupon { get; set; }
        public string Name { get; set; }
        public GiftState State { get; set; }
        public CouponType CouponType { get; set; }
        public string SenderId { get; set; }
        public bool BonusServiceManaged { get; set; }
        public double BonusValue { get; set; }
        public int BonusID { get; set; }

        private readonly Func<Size, string> _avatarUriFunc;
        private readonly GameSession _gameSession;

        public string GetAvatarUri(Size size)
        {
            return _avatarUriFunc.Invoke(size);
        }

        /// <summary>
        /// Not stored on the gift. It is read from the session on each get, so it reflects the
        /// level at the moment of access.
        /// </summary>
        public UserLevel UserLevelInfo
        {
            get { return _gameSession.UserLevel; }
        }
        #endregion

        #region init

        public GiftData(Func<Size, string> avatarUriFunc, GameSession gameSession)
        {
            _avatarUriFunc = avatarUriFunc;
            _gameSession = gameSession;
        }
        #endregion
    }
}
