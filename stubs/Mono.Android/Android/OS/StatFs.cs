// Stand-in for the Android host (Mono.Android): android.os.StatFs, the free space of the file system a path is on.
using System.IO;
using Android.Runtime;

namespace Android.OS
{
    [Register("android/os/StatFs", DoNotGenerateAcw = true)]
    public class StatFs : Java.Lang.Object
    {
        const int Block = 4096;
        readonly DriveInfo drive;

        public StatFs(string path)
        {
            drive = new DriveInfo(path);
        }

        public int BlockSize
        {
            get { return Block; }
        }

        public int AvailableBlocks
        {
            get { return (int)System.Math.Min(int.MaxValue, drive.AvailableFreeSpace / Block); }
        }
    }
}
