/*
 * Sharing payload for a daily bonus, holding only the awarded amount, which is set once in the
 * constructor and read-only outside the class.
 */
using Slots.Common.Authentication.SocialNetwork;

namespace BrivaRix.Common.Managers.SocialSharing
{
    public class DailyBonusSharing : SharingBase
    {
        public long BonusAmount { get; private set; }

        public DailyBonusSharing(long bonusAmount)
        {
            BonusAmount = bonusAmount;
        }

        public override SharingEvent Event
        {
            get { return SharingEvent.DAILY_BONUS; }
        }

        public override string Title
        {
            get { return "Daily Bonus reward"; }
        }
    }
}
