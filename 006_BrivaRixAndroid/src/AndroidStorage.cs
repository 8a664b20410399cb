/*
 * Gives file access relative to one root folder. The root is ExternalContentFolder, or the
 * Personal folder if that value is null. Most methods swallow exceptions. Open methods return null
 * on failure, the size method returns 0, and delete, copy and rename fail silently, so callers
 * must check return values instead of catching exceptions.
 */
namespace BrivaRix.Android
{
    using System;
    using System.IO;
    using Slots.Common.Content;
    using Slots.Common.Machines;
    using global::Android.OS;
    using Slots.Common.Config;

    public class AndroidStorage : IStorage
    {
        /// <summary>
        /// Evaluated when each instance is constructed, so it picks up the folder the bootstrapper
        /// set earlier.
        /// </summary>
        private string _rootPath = ConstantsAndOverrides.ExternalContentFolder
                                   ?? System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
        #region Methods

        public Stream OpenFile(string path)
        {
            this.EnsureDirectoryExists();

            var fullPath = Path.Combine(this._rootPath, path);

            try
            {
                // OpenOrCreate with ReadWrite creates an empty file when none exists, so this
                // returns null only on an error.
                return File.Open(fullPath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
            }
            catch
            {
                return null;
            }
        }

        public Stream OpenRead(string path)
        {
            // Unlike OpenFile, this does not create the root, and a missing file yields null.
            var fullPath = Path.Combine(this._rootPath, path);

            try
            {
                return File.OpenRead(fullPath);
            }
            catch
            {
                return null;
            }
        }

        public bool FileExists(string path)
        {
            this.EnsureDirectoryExists();

            var fullPath = Path.Combine(this._rootPath, path);

            return File.Exists(fullPath);
        }

        public int GetFileSize(string path)
        {
            this.EnsureDirectoryExists();

            var fullPath = Path.Combine(this._rootPath, path);

            try
            {
                if (File.Exists(fullPath))
                {
                    var info = new FileInfo(fullPath);
                    // Length is a long and is cast to int.
                    return (Int32)info.Length;
                }

                return 0;
            }
            catch
            {
                return 0;
            }
        }

        public void DeleteFile(string path)
        {
            this.EnsureDirectoryExists();

            string fullPath = Path.Combine(_rootPath, path);
            try
            {
                // Deleting a missing file is not an error for File.Delete.
                File.Delete(fullPath);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Called by OpenFile, FileExists, GetFileSize and DeleteFile; a creation failure is
        /// ignored, and the file call that follows fails instead.
        /// </summary>
        private void EnsureDirectoryExists()
        {
            if (!Directory.Exists(this._rootPath))
            {
                try
                {
                    Directory.CreateDirectory(this._rootPath);
                }
                catch
                {
                }
            }
        }

        public void CopyFile(string srcFile, string dstFile)
        {
            string sourceFile = Path.Combine(this._rootPath, srcFile);
            string destinationFile = Path.Combine(this._rootPath, dstFile);

            try
            {
                // File.Copy without overwrite throws if the destination exists; that is swallowed,
                // so the existing file is left unchanged.
                File.Copy(sourceFile, destinationFile);
            }
            catch
            {
            }
        }

        public void RenameFile(string srcFile, string dstFile)
        {
            string sourceFile = Path.Combine(this._rootPath, srcFile);
            string destinationFile = Path.Combine(this._rootPath, dstFile);

            try
            {
                // A move onto an existing destination or from a missing source throws; the
                // exception is swallowed and the files are left as they were.
                File.Move(sourceFile, destinationFile);
            }
            catch
            {
            }
        }

        public void ApplyPlatformAttributes(string path)
        {
        }

        #endregion
    }
}
