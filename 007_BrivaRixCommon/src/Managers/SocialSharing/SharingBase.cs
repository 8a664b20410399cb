/*
 * Abstract base pairing each share type's event kind with its display title.
 */
using Slots.Common.Authentication.SocialNetwork;

namespace BrivaRix.Common.Managers.SocialSharing
{
    public abstract class SharingBase
    {
        public abstract SharingEvent Event { get; }

        public abstract string Title { get; }
    }
}
