using Slots.Common.Authentication.SocialNetwork;

namespace BrivaRix.Common.Managers.SocialSharing
{
    /// <summary>
    /// Sharing payload for a level-up reward, carrying the reached level, which is set only through
    /// the constructor, with its fixed event and title.
    /// </summary>
    public class LevelUpSharing : SharingBase
    {
        public int Level { get; private set; }

        public LevelUpSharing(int level)
        {
            Level = level;
        }

        public override SharingEvent Event
        {
            get { return SharingEvent.LEVEL_UP_REWARD; }
        }

        public override string Title
        {
            get { return "Level Up reward"; }
        }
    }
}
