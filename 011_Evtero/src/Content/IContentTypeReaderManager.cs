/*
 * Finds the content type reader for a runtime type or a type parameter.
 */
using System;

namespace Evtero.Content
{
    public interface IContentTypeReaderManager
    {
        IContentTypeReader GetReader(Type t);
        IContentTypeReader<T> GetReader<T>();
    }
}
