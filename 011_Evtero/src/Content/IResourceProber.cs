/*
 * Looks up a provider of the requested class type.
 */
namespace Evtero.Content
{
    public interface IResourceProber
    {
        T GetResourceProvider<T>() where T : class;
    }
}
