/*
 * Reports device, OS, storage, memory, network-operator and package information from Android
 * system services through the shared IDeviceInfo interface, leaving the two client types to
 * subclasses. Package info is read once in the constructor. The ActivityManager and the MAC
 * address are cached after first use, while most other values are queried fresh on each read.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Telephony;
using Android.Net.Wifi;
using Android.Provider;
using BrivaRix.Common;
using Evtero;
using Slots.Common;
using Slots.Common.DeviceInfo;
using Java.Util;
using Java.Lang;


namespace BrivaRix.Android {
	public abstract class AndroidDeviceInfoBase : IDeviceInfo {
		private const string APP_DEV_VERSION = "1.35.4";
		private readonly Activity _activity;
		private Runtime _runtime;
		private ActivityManager _activityManager;

		private readonly PackageInfo _packageInfo;
		private string _macAddress;

		protected AndroidDeviceInfoBase(Activity activity) {
			_activity = activity;
			// Package info is fetched once here; ApplicationVersion and ResourcesDeviceType both
			// read from it.
			_packageInfo = _activity.PackageManager.GetPackageInfo(_activity.PackageName, PackageInfoFlags.MetaData);
		}

		private ActivityManager ActivityManager { get { return _activityManager ?? (_activityManager = _activity.GetSystemService(Context.ActivityService) as ActivityManager); } }

		public long AvailableDeviceFreeSpace {
			get {
				var dataStat = new StatFs(global::Android.OS.Environment.DataDirectory.Path);
				// Casting to long before multiplying keeps large volumes from overflowing:
				// 4096-byte blocks times 1,000,000 free blocks gives 4,096,000,000 bytes.
				long dataAvailableSpace = (long)dataStat.BlockSize * (long)dataStat.AvailableBlocks;

				// Without mounted external storage only the data partition counts; otherwise the
				// smaller of the two free amounts is reported.
				if (global::Android.OS.Environment.ExternalStorageState != global::Android.OS.Environment.MediaMounted) {
					return dataAvailableSpace;
				}

				var extStat = new StatFs(global::Android.OS.Environment.ExternalStorageDirectory.Path);
				long extAvailableSpace = (long)extStat.BlockSize * (long)extStat.AvailableBlocks;

				return Math.Min(dataAvailableSpace, extAvailableSpace);
			}
		}

		public abstract ClientType StandaloneClientType { get; }

		public abstract ClientType SocialNetworkClientType { get; }

		public DeviceType HardwareDeviceType {
			get {
				var manager = _activity.GetSystemService(Context.TelephonyService) as TelephonyManager;
				// A device with no telephony radio is reported as Pad, any other as Phone; a
				// missing service also gives Pad.
				if (manager == null || manager.PhoneType == PhoneType.None) {
					return DeviceType.Pad;
				}
				return DeviceType.Phone;
			}
		}

		public Size ResourcesSize { get { return new Size(854, 480); } }

		public double TimeZoneOffset {
			get {
				TimeZone timeZone = TimeZone.Default;
				if (timeZone != null) {
					// The offset comes in milliseconds and is divided into hours, so 19,800,000 ms
					// gives 5.5.
					return timeZone.GetOffset(new Date().Time) / (float)(60 * 60 * 1000);
				}
				return 0;
			}
		}

		public string ApplicationVersion { get { return _packageInfo.VersionName; } }

		public string DeviceUniqueIdentifier {
			get {
				return Settings.Secure.GetString(_activity.ContentResolver, Settings.Secure.AndroidId);
			}
		}

		public string MacAddress {
			get {
				// Only a non-null MAC is cached; a missing WifiManager or a null address makes the
				// lookup repeat on the next read.
				if (_macAddress == null) {
					var manager = _activity.GetSystemService(Context.WifiService) as WifiManager;
					if (manager != null) {
						_macAddress = manager.ConnectionInfo.MacAddress;
					}
				}
				return _macAddress;
			}
		}

		public string OsName { get { return "Android"; } }

		public string DeviceName { get { return Build.Model; } }

		public string OsVersion { get { return Build.VERSION.Release; } }

		public string VendorId { get { return Build.Manufacturer; } }

		public long AvailableMemory {
			get {
				var memoryInfo = new ActivityManager.MemoryInfo();
				ActivityManager.GetMemoryInfo(memoryInfo);
				return memoryInfo.AvailMem;
			}
		}

		public long MemoryUsage {
			get {
				Runtime runtime = Runtime.GetRuntime();
				long dalvikUsage = runtime.TotalMemory() - runtime.FreeMemory();

				// Java memory profiling is not very informative -
				// its value is about 3 - 5 MB, so we add another memory value
				long nativeUsage = Debug.NativeHeapAllocatedSize;
				return dalvikUsage + nativeUsage;
			}
		}

		public PlatformType PlatformType { get { return PlatformType.Android; } }

		public DeviceType ResourcesDeviceType {
			get {
				// Version codes from 40000 up to 49999 map to Phone; 39999 and 50000 both give
				// Pad.
				if (_packageInfo.VersionCode >= 40000 && _packageInfo.VersionCode < 50000) {
					return DeviceType.Phone;
				}
				return DeviceType.Pad;
			}
		}

		/// <summary>
		/// Defaults that subclasses may override: no advertising ID, and tracking not limited.
		/// </summary>
		public virtual string GetAdvertisingId(){
			return "";
		}

		public virtual bool IsLimitedTracking(){
			return false;
		}

		public string Carrier {
			get {
				var manager = _activity.GetSystemService(Context.TelephonyService) as TelephonyManager;
				// An empty string is returned when the telephony service is unavailable.
				return manager != null ? manager.NetworkOperatorName : "";
			}
		}

		public int MNC { get { return GetNerworkOperatorParam(NerworkOperatorType.MNC); } }

		public int MCC { get { return GetNerworkOperatorParam(NerworkOperatorType.MCC); } }

		/// <summary>
		/// Splits the operator string into its first three characters as MCC and the rest as MNC,
		/// parsing each as an integer; for example, "12345" gives MCC 123 and MNC 45.
		/// </summary>
		private int GetNerworkOperatorParam(NerworkOperatorType paramType) {
			var manager = _activity.GetSystemService(Context.TelephonyService) as TelephonyManager;
			string operatorInfo = manager != null ? manager.NetworkOperator : "";
			int parsedParam = 0;
			// A null string, a string shorter than five characters, or a part that fails to parse
			// all leave the result at 0.
			if (operatorInfo != null && operatorInfo.Length >= 5) {
				switch (paramType) {
					case NerworkOperatorType.MCC: {
                        int.TryParse(operatorInfo.Substring(0, 3), out parsedParam);
						break;}
                    case NerworkOperatorType.MNC: {
                        int.TryParse(operatorInfo.Substring(3, operatorInfo.Length - 3), out parsedParam);
                        break;}
				}
			}
			return parsedParam;
		}
	}
}
