// Stand-in for the HockeyApp crash-reporting SDK, which this build cannot have: writes a crash's trace to a file of the device (HockeyApp's folder under the user's documents), where a crash manager would find it.
using System;
using System.IO;

namespace Net.Hockeyapp.Android
{
    public static class TraceWriter
    {
        static string folder;

        /// <summary>Where the traces go; until this is called, they are not written.</summary>
        public static void InitializeConstants()
        {
            folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "HockeyApp");
        }

        /// <summary>Writes the exception's trace, one file a crash.</summary>
        public static void WriteTrace(object exception, bool save, bool fatal, string description)
        {
            if (folder == null || !save)
                return;
            Directory.CreateDirectory(folder);
            var text = (fatal ? "Fatal: " : "") + exception + (description != null ? Environment.NewLine + description : "");
            File.WriteAllText(Path.Combine(folder, Guid.NewGuid().ToString("N") + ".stacktrace"), text);
        }
    }
}
