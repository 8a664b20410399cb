/*
 * Builds the device identifiers sent with authentication requests. The constructor makes sure
 * UserSettings holds a generated Guid. GetUdid then chooses a source in a fixed order: the
 * hardware serial, then the Android ID, then that Guid. It passes the chosen value through a
 * per-character digit transform, puts a one-character source tag in front, and caches the result
 * for the life of the instance. InitializeAuthRequest copies this value, the raw Android ID, the
 * IMEI, the MAC address and the Guid onto the request.
 */
namespace BrivaRix.Android
{
    using System;
    using System.Text;
    using System.Security.Cryptography;

    using global::Android.Telephony;
    using global::Android.Provider;
    using global::Android.Content;
    using global::Android.Webkit;

    using Slots;
    using Slots.Common; 
    using Slots.Common.DeviceInfo;
    using Slots.Common.Authentication.Model;
    
    public class AndroidIdService : IIdService
    {
        #region Properties

        private readonly IDeviceInfo _deviceInfo;
        private readonly UserSettings _userSettings;
        /// <summary>
        /// Cached result of GetUdid; it stays null until the first call.
        /// </summary>
        private string _udid;

        private readonly Context _context;

        /// <summary>
        /// One-character prefixes that record which source produced the udid.
        /// </summary>
        private string SERIAL_NO = "1";
        private string ANDROID_ID = "2";
        private string GENERATED_ID = "3";

        #endregion

        #region Constructor

        public AndroidIdService(IDeviceInfo deviceInfo, UserSettings userSettings, Context context) 
        {
            this._deviceInfo = deviceInfo;
            this._userSettings = userSettings;
            this._context = context;

            // Fills the Guid only when it is missing, so an existing Guid keeps its value, and
            // GetUdid's last fallback always has input.
            if (this._userSettings.Guid == null)
            {
                this._userSettings.Guid = Guid.NewGuid().ToString();
            }
        }

        #endregion

        public void InitializeAuthRequest(InstallationTrackingParametersRequestPart request)
        {
            request.macAddress = this._deviceInfo.MacAddress;
            // GetUdid is cached, so repeated requests carry the same udid.
            request.udid = this.GetUdid();
            request.odid = this.GetIMEI();
            request.guid = this._userSettings.Guid;
            request.androidId = this.GetNativeUdid();
        }

        public string GetUdid()
        {
            if (this._udid == null)
            {
                var androidId = Settings.Secure.GetString(_context.ContentResolver, Settings.Secure.AndroidId);
                var serial = global::Android.OS.Build.Serial;
                string data;
                // A source is used only if it is non-empty and at least 10 characters long;
                // otherwise the next one is tried.
                if (!string.IsNullOrEmpty(serial) && serial.Length >= 10)
                {
                    data = this.EncryptUDID(serial);
                    this._udid = SERIAL_NO + data;
                }
                else if (!string.IsNullOrEmpty(androidId) && androidId.Length >= 10)
                {
                    data = this.EncryptUDID(androidId);
                    this._udid = ANDROID_ID + data;
                }
                else
                {
                    // Guid.ToString contains hyphens, which EncryptUDID drops as non-hex
                    // characters.
                    data = this.EncryptUDID(this._userSettings.Guid);
                    this._udid = GENERATED_ID + data;
                }
            }

            return this._udid;
        }

        /// <summary>
        /// After upper-casing, each hex character becomes its value plus its index, masked to 0–15
        /// and bit-shuffled, then written as a decimal number of one or two digits; every other
        /// character is dropped. For example, "A" at index 0 gives 10, (10&gt;&gt;2)^2 = 0, and
        /// ((10&amp;3)^1)&lt;&lt;2 = 12, so "12". A "0" at index 0 gives 2|4 = "6".
        /// </summary>
        private string EncryptUDID(string value)
        {
            StringBuilder builder = new StringBuilder();
            
            value = value.ToUpper();

            for (int i = 0; i < value.Length; i++)
            {
                var ch = value[i];
                var resultChar = string.Empty;

                if ((ch >= '0' && ch <= '9') ||
                    (ch >= 'A' && ch <= 'F')) 
                {
                    int data = int.Parse(ch.ToString(), System.Globalization.NumberStyles.HexNumber);
                    data += i;
                    data &= 15;
                    data = (data >> 2 ^ 2) | ((data & 3 ^ 1) << 2);
                    resultChar = data.ToString();
                }

                builder.Append(resultChar.ToUpper());
            }

            return builder.ToString(); 
        }

        /*
            Returns the unique device ID.
            For example,the IMEI for GSM phones. Return null if device ID is not available.
            <p>Requires Permission: 
            {@link android.Manifest.permission#READ_PHONE_STATE}
         */
        private string GetIMEI() 
        {
            var telephonyManager = (TelephonyManager)_context.GetSystemService(Context.TelephonyService);
            return telephonyManager.DeviceId;
        }

        /// <summary>
        /// Get A native udid
        /// </summary>
        public string GetNativeUdid()
        {
            // The Android ID is returned as-is, without the transform or prefix that GetUdid
            // applies.
            var udid = global::Android.Provider.Settings.Secure.GetString(this._context.ContentResolver, global::Android.Provider.Settings.Secure.AndroidId);
            return udid;
        }   
    }
}
