using Slots.Common.Authentication.SocialNetwork;

namespace BrivaRix.Common.Managers.SocialSharing
{
    /// <summary>
    /// Free-spins sharing with no payload; its event is an integer cast, not a named member.
    /// </summary>
    public class FreeSpinsSharing : SharingBase
    {
        public override SharingEvent Event
        {
            get { return (SharingEvent)(-1); }
        }

        public override string Title
        {
            get { return "Free spins"; }
        }
    }
}
