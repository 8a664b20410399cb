namespace Slots.Common.Machines
{
    /// <summary>
    /// A package the assets batch list names: the machine it is for (0 for none), its file name,
    /// where to fetch it, its version and size in bytes.
    /// </summary>
    public class RemotePackage
    {
        public int gameSubTypeId { get; set; }
        public string name { get; set; }
        public string url { get; set; }
        public int version { get; set; }
        public long size { get; set; }
    }
}
