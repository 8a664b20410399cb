namespace Slots.Common.Authentication.Model
{
    /// <summary>
    /// The identifiers of the installation and the device that an authentication request carries
    /// for install tracking.
    /// </summary>
    public class InstallationTrackingParametersRequestPart
    {
        public string macAddress { get; set; }
        public string udid { get; set; }
        public string odid { get; set; }
        public string guid { get; set; }
        public string androidId { get; set; }
    }
}
