/*
 * Holds one SharingBase, which only the constructor sets and which code outside the class cannot
 * change.
 */
namespace BrivaRix.Common.Stages.Slot.SlotListeners
{
    using BrivaRix.Common.Managers.SocialSharing;

    public class SocialSharingMessage
    {
        public SocialSharingMessage(SharingBase sharing)
        {
            this.Sharing = sharing;
        }

        public SharingBase Sharing { get; private set; }
    }
}
