/*
 * Provides two Android context helpers. One checks whether a package appears among the installed
 * packages. The other lazily yields a Base64 SHA digest of each signing certificate of one fixed
 * package as the caller enumerates.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.Util;
using Java.Security;

namespace Slots.Android
{
	public static class AndroidExtensions
	{
		public static bool HasPackageInstalled(this Context applicationContext, string packageName)
		{
			try
			{
				// Any exception while listing or comparing packages is reported as not installed,
				// the same as no match.
				var installedPackages = applicationContext.PackageManager.GetInstalledPackages(0);
				if (installedPackages != null && installedPackages.Count > 0)
				{
					foreach (PackageInfo p in installedPackages)
					{
						if (p.PackageName.Equals(packageName))
							return true;
					}
				}
			}
			catch(Exception)
			{
				return false;
			}

			return false;
		}

		public static IEnumerable<string> GetKeyHashes(this Context applicationContext)
		{
			var packageInfo = applicationContext.PackageManager.GetPackageInfo("com.telrania.lantavexcasino", PackageInfoFlags.Signatures);
			foreach(var signature in packageInfo.Signatures)
			{
				// A fresh digest per signature keeps each hash independent of the ones before it.
				var md = MessageDigest.GetInstance("SHA");
				md.Update(signature.ToByteArray());

				string hashKey = global::Android.Util.Base64.EncodeToString(md.Digest(), Base64Flags.Default);
				yield return hashKey;
			}
		}
	}
}
