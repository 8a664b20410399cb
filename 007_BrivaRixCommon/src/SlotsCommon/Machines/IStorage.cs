using System.IO;

namespace Slots.Common.Machines
{
    /// <summary>
    /// The device's file storage for downloaded machines and assets; paths are relative to it.
    /// </summary>
    public interface IStorage
    {
        Stream OpenFile(string path);

        Stream OpenRead(string path);

        bool FileExists(string path);

        int GetFileSize(string path);

        void DeleteFile(string path);

        void CopyFile(string srcFile, string dstFile);

        void RenameFile(string srcFile, string dstFile);

        void ApplyPlatformAttributes(string path);
    }
}
