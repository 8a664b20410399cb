using System;

namespace Slots.Common.Utils
{
    public static class FileUtils
    {
        /// <summary>
        /// The device's folder of that kind; on Android, Personal is the application's own files.
        /// </summary>
        public static string GetFolderPath(Environment.SpecialFolder folder)
        {
            return Environment.GetFolderPath(folder);
        }
    }
}
