/*
 * Describes a super-bonus share for the sharing system: it reports the BonusSuper event and a
 * fixed "Super bonus" title, and carries the bonus amount given at construction.
 */
using Slots.Common.Authentication.SocialNetwork;

namespace BrivaRix.Common.Managers.SocialSharing
{
    public class SuperBonusSharing : SharingBase
    {
        public SuperBonusSharing(long bonusAmount)
        {
            BonusAmount = bonusAmount;
        }

        public override SharingEvent Event => SharingEvent.BonusSuper;
        
        public override string Title => "Super bonus";

        public long BonusAmount { get; private set; }

    }
}
