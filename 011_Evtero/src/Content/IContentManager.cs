/*
 * Loads assets by name or by resource description, optionally from a caller-supplied stream. It
 * also builds asset paths, and frees loaded content through UnLoad or disposal.
 */
using System;
using System.IO;


namespace Evtero.Content
{
    /// <summary>
    /// 内容管理器接口
    /// </summary>
    public interface IContentManager : IDisposable
    {
        string MakeAssetPath(string basePath, string assetName);
        Stream OpenStream(string name);
        T Load<T>(string name, Stream stream = null);
        object Load(Type type, string name, Stream stream = null);
        T Load<T>(ResourceInfo info, Stream stream = null);
        object Load(Type type, ResourceInfo info, Stream stream = null);
        void UnLoad();
    }
}
