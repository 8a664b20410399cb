/*
 * Reads content from a ContentReader into an optional instance; the generic form returns typed
 * results.
 */
namespace Evtero.Content
{
    public interface IContentTypeReader
    {
        object ReadObject(ContentReader reader, object instance);
    }
    
    public interface IContentTypeReader<T> : IContentTypeReader
    {
        T ReadType(ContentReader reader, object instance);
    }
}
