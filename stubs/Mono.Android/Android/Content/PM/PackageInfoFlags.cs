// Stand-in for the Android host (Mono.Android): what a package query fills in.
using System;

namespace Android.Content.PM
{
    [Flags]
    public enum PackageInfoFlags
    {
        Configurations = 16384,
        MetaData = 128,
        Signatures = 64,
    }
}
