using System;
using Evtero;

namespace BrivaRix.Common.Stages.Lobby.Friends
{
    /// <summary>
    /// A row of the leaderboard or of the friends list: the player's network id, name, level and
    /// place, and for a friend whether a gift can still be sent. The avatar uri is made on demand
    /// for the size asked.
    /// </summary>
    public class ScoreboardEntryData
    {
        /// <summary>
        /// What the friends list offers for the friend: sending (None, CanSend), the gift just sent,
        /// or nothing more as a gift went to the friend earlier.
        /// </summary>
        public enum GiftState
        {
            None = 0,
            CanSend = None,
            SentCoins,
            SentSpins,
            SentGiftEarlier
        }

        private readonly Func<Size, string> _avatarUriFunc;

        public ScoreboardEntryData(Func<Size, string> avatarUriFunc)
        {
            _avatarUriFunc = avatarUriFunc;
        }

        public string Id { get; set; }

        public string Name { get; set; }

        public int Level { get; set; }

        public int Place { get; set; }

        public GiftState GiftStatus { get; set; }

        public string GetAvatarUri(Size size)
        {
            return _avatarUriFunc(size);
        }
    }
}
