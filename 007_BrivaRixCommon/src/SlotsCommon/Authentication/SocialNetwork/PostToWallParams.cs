namespace Slots.Common.Authentication.SocialNetwork
{
    /// <summary>
    /// A post on the player's wall: a titled link with a picture and a description. Action is the
    /// link under the post as JSON ({"link": ..., "name": ...}).
    /// </summary>
    public class PostToWallParams
    {
        public string Title { get; set; }

        public string PictureUrl { get; set; }

        public string LinkUrl { get; set; }

        public string Description { get; set; }

        public string Action { get; set; }
    }
}
