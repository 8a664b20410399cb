using System;
using Evtero;

namespace BrivaRix.Common.Stages.Lobby.Friends
{
    /// <summary>
    /// A player in the friends list or the leaderboard: name, level, place and what was sent to
    /// them; the avatar's address is made for the size asked.
    /// </summary>
    public class ScoreboardEntryData
    {
        private readonly Func<Size, string> _avatarUri;

        public ScoreboardEntryData(Func<Size, string> avatarUri)
        {
            _avatarUri = avatarUri;
        }

        public enum GiftState
        {
            /// <summary>Nothing sent yet: coins or spins can be.</summary>
            None,
            SentCoins,
            SentSpins,
            SentGiftEarlier
        }

        public string Id { get; set; }
        public string Name { get; set; }
        public int Level { get; set; }
        public int Place { get; set; }
        public GiftState GiftStatus { get; set; }

        public string GetAvatarUri(Size size)
        {
            return _avatarUri(size);
        }
    }
}
