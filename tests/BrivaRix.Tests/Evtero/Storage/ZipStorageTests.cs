using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Evtero;
using Evtero.Storage;
using Xunit;
using ZipFile = Evtero.Storage.ZipFile;
using BclZip = System.IO.Compression.ZipArchive;

namespace BrivaRix.Tests.Evtero.Storage
{
    public class ZipStorageTests : IDisposable
    {
        static readonly byte[] Stored = Enumerable.Range(0, 300).Select(i => (byte)(i * 7)).ToArray();
        static readonly byte[] Deflated = Encoding.UTF8.GetBytes(string.Concat(Enumerable.Repeat("{\"reel\":[1,2,3]}", 200)));

        readonly string dir = Directory.CreateTempSubdirectory("zipstorage").FullName;

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        static void Add(BclZip zip, string name, byte[] data, CompressionLevel level)
        {
            using (var s = zip.CreateEntry(name, level).Open())
                s.Write(data);
        }

        static byte[] ReadAll(Stream stream)
        {
            using (stream)
            using (var copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                return copy.ToArray();
            }
        }

        // The package the game downloads or ships: its folders are read through ZipFileStorage.
        static byte[] MakePackage()
        {
            var bytes = new MemoryStream();
            using (var zip = new BclZip(bytes, ZipArchiveMode.Create))
            {
                Add(zip, "Common/stored.bin", Stored, CompressionLevel.NoCompression);
                Add(zip, "Common/Loader/reels.json", Deflated, CompressionLevel.Optimal);
                zip.CreateEntry("Common/Loader/");
                Add(zip, "Common/Loader/Deep/a.png", Stored, CompressionLevel.Optimal);
            }
            return bytes.ToArray();
        }

        // The application package as Android installs it, opened as Android's FileSystem does.
        ZipStorage OpenApk()
        {
            using (var apk = new BclZip(File.Create(Path.Combine(dir, "app.apk")), ZipArchiveMode.Create))
            {
                Add(apk, "classes.dex", Stored, CompressionLevel.Optimal);
                Add(apk, "assets/package.zip", MakePackage(), CompressionLevel.NoCompression);
            }
            return new ZipStorage("app.apk", new FileStorage(dir), false) { RootDirectory = "assets" };
        }

        [Fact]
        public void AssetsReadFromThePackageInsideTheApk()
        {
            using (var assets = OpenApk())
            {
                var package = ZipFile.CreateZipFile(assets, "package.zip");
                using (var common = new ZipFileStorage(package, "Common/"))
                {
                    Assert.Equal(Stored, ReadAll(common.OpenStream("stored.bin")));
                    Assert.Equal(Deflated, ReadAll(common.OpenStream("loader/REELS.json")));
                    Assert.Null(common.OpenStream("missing.png"));
                    Assert.False(common.StreamExists("missing.png"));
                    Assert.Null(assets.OpenStream("classes.dex"));
                }
            }
        }

        [Fact]
        public void EntriesListOnlyTheRootLevelOfTheStorage()
        {
            using (var assets = OpenApk())
            using (var common = new ZipFileStorage(ZipFile.CreateZipFile(assets, "package.zip"), "Common"))
            {
                var entries = common.GetEntries();
                Assert.Equal(new[] { "Common/stored.bin", "Common/Loader/" }, entries.Select(e => e.Path));
                Assert.Equal(new[] { StorageEntry.EntryType.File, StorageEntry.EntryType.Directory }, entries.Select(e => e.Type));
            }
        }
    }
}
