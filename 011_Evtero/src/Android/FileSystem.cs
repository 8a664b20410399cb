/*
 * Loads assets straight from the installed package file, read as a ZIP archive. The constructor
 * finds the package's path, splits it into directory and file name, and wraps a FileStorage on
 * that directory in a ZipStorage rooted at "assets". CreateAssetStorage builds a separate storage
 * the same way, rooted at a subfolder of "assets".
 */
using System.IO;

using Android.Content;
using Android.Content.PM;

using Evtero.Storage;

namespace Evtero.Android {
	//fonts should be uncompressed

	/// <summary>
	/// Class initialize path to Android assets and provide data in ZIP format
	/// </summary>
	internal class FileSystem : IFileSystem {
		
		static string AssetsDirectory="assets";
		
		private string appFileName, appDirName;
		private IFileStorage assetStorage;
		
		public FileSystem(global::Android.App.Activity activity) {
			PackageManager pm=activity.BaseContext.PackageManager;
			PackageInfo info=pm.GetPackageInfo(activity.BaseContext.PackageName, PackageInfoFlags.Configurations);
			// SourceDir is the package file's full path; for "/a/b/app.apk" the directory is
			// "/a/b" and the file name is "app.apk".
			appDirName=Path.GetDirectoryName(info.ApplicationInfo.SourceDir);
			appFileName=Path.GetFileName(info.ApplicationInfo.SourceDir);
			assetStorage=new ZipStorage(appFileName, new FileStorage(appDirName), false);
			assetStorage.RootDirectory=AssetsDirectory;
		}
		
		public string GetFolderPath(SpecialFolder folder)
		{
			switch(folder)
			{
				case SpecialFolder.Asset:	return AssetsDirectory;
				case SpecialFolder.Fonts:	return "/system/fonts";
			}
			// Any folder other than Asset and Fonts gives an empty string.
			return "";
		}
		
		public IFileStorage AssetStorage
		{
			get { return assetStorage; }
		}
		
		public IFileStorage CreateAssetStorage(string path) {
			// Each call opens a new storage that the caller owns; Dispose below does not release
			// it.
			return new ZipStorage(appFileName, new FileStorage(appDirName), false) {
				RootDirectory=Path.Combine(AssetsDirectory, path)
			};
		}

		public void Dispose()
		{
			assetStorage.Dispose();
		}
	}
}
