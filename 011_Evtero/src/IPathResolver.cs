namespace Evtero
{
    /// <summary>
    /// Finds where an asset of the device is.
    /// </summary>
    public interface IPathResolver
    {
        /// <summary>
        /// The full path of the asset with that name, or null when it is not one this resolver
        /// knows.
        /// </summary>
        string Resolve(string name);
    }
}
