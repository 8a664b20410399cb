namespace Evtero.Content
{
    /// <summary>
    /// Names a resource to load and says whether the loaded object may be cached.
    /// </summary>
    public class ResourceInfo
    {
        public ResourceInfo(string name)
        {
            Name = name;
            CachingAllowed = true;
        }

        public string Name { get; private set; }

        public bool CachingAllowed { get; set; }
    }
}
