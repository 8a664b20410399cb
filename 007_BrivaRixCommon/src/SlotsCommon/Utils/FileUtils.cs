using System;
using System.IO;

namespace Slots.Common.Utils
{
    public static class FileUtils
    {
        /// <summary>
        /// The path of one of the device's special folders, made when it does not exist yet, so
        /// files can be written under it at once.
        /// </summary>
        public static string GetFolderPath(Environment.SpecialFolder folder)
        {
            var path = Environment.GetFolderPath(folder);
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
