namespace Slots.Common.Lobby.Model.UserInfo
{
    /// <summary>
    /// Base of the features listed in the user info; the JSON names the concrete kind in its "__type".
    /// </summary>
    public class UserFeature
    {
        public FeatureStatus Status { get; set; }
    }
}
