using System;
using System.IO;
using Android.Content;

namespace BrivaRix.Tests
{
    /// <summary>
    /// The app's data folder (shared preferences) for the whole test run: a temporary one, set
    /// once so that tests running side by side and the services they start read the same folder,
    /// and deleted when the run ends.
    /// </summary>
    static class AndroidDataFolder
    {
        static readonly Lazy<string> folder = new Lazy<string>(() =>
        {
            var path = Path.Combine(Path.GetTempPath(), "brivarix-tests-" + Guid.NewGuid().ToString("N"));
            Context.DataDirectory = path;
            AppDomain.CurrentDomain.ProcessExit += (sender, e) =>
            {
                if (Directory.Exists(path))
                    Directory.Delete(path, true);
            };
            return path;
        });

        public static string Folder
        {
            get { return folder.Value; }
        }
    }
}
