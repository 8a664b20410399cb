using System;
using Evtero;

namespace Slots.Common.Authentication.SocialNetwork
{
    /// <summary>
    /// A friend of the player on the social network, with the address of their picture at a
    /// given size.
    /// </summary>
    public class SocialNetworkFriend
    {
        private readonly Func<Size, string> _avatarUri;

        public SocialNetworkFriend(Func<Size, string> avatarUri)
        {
            _avatarUri = avatarUri;
        }

        public string Id { get; set; }

        public string Name { get; set; }

        public string GetAvatarUri(Size size)
        {
            return _avatarUri(size);
        }
    }
}
