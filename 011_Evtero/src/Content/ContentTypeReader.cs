using System;

namespace Evtero.Content
{
    /// <summary>
    /// A type reader made of the function that reads the type.
    /// </summary>
    public class ContentTypeReader<T> : IContentTypeReader<T>
    {
        private readonly Func<ContentReader, object, T> _read;

        public ContentTypeReader(Func<ContentReader, object, T> read)
        {
            _read = read;
        }

        public T ReadType(ContentReader reader, object instance)
        {
            return _read(reader, instance);
        }

        public object ReadObject(ContentReader reader, object instance)
        {
            return ReadType(reader, instance);
        }
    }
}
