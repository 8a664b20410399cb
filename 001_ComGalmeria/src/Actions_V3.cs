using System;
using Android.Runtime;

namespace Com.Galmeria
{
  
  // Metadata.xml XPath class reference: path="/api/package[@name='com.galmeria']/class[@name='Actions_V3']"
  [Register ("com/galmeria/Actions_V3", DoNotGenerateAcw=true)]
  public class Actions_V3 : global::Java.Lang.Object
  {
    /// <summary>
    /// Many constants here share a name with one in Actions but hold a different string. For
    /// example, RegisterDevice is "RegisterDevice" there and "register" here, and GetDeviceMessages
    /// is "getDeviceMessages" against "messages". Swapping one class for the other therefore
    /// changes the value every caller passes. Like Actions, all values are C# consts baked into
    /// callers at build time. Register names the Java field, but the value will not follow later
    /// changes in the Java library. The class also holds names that are not actions: DevEnv, QaEnv
    /// and ProdEnv give "dev", "qa" and "prod", and Get, Set and Remove give "get", "set" and
    /// "remove".
    /// </summary>
    internal static new IntPtr java_class_handle;
    internal static IntPtr class_ref {
      get {
        // The first call stores the class reference in java_class_handle, and later calls reuse it
        // without another lookup.
        return JNIEnv.FindClass ("com/galmeria/Actions_V3", ref java_class_handle);
      }
    }

    /// <summary>
    /// Tells the runtime where com/galmeria/Actions_V3 begins when a managed type derives from this
    /// class.
    /// </summary>
    protected override IntPtr ThresholdClass {
      get { return global::Com.Galmeria.Actions_V3.class_ref; }
    }

    protected override global::System.Type ThresholdType {
      get { return typeof (global::Com.Galmeria.Actions_V3); }
    }

    /// <summary>
    /// Constructor the runtime uses to wrap an existing Java Actions_V3. It does not create a new
    /// Java object.
    /// </summary>
    protected Actions_V3 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

    static IntPtr id_ctor;
    // Metadata.xml XPath constructor reference: path="/api/package[@name='com.galmeria']/class[@name='Actions_V3']/constructor[@name='Actions_V3' and count(parameter)=0]"
    [Register (".ctor", "()V", "")]
    public unsafe Actions_V3 () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    {
      // A handle that is already set means the Java peer exists, so no new object is created.
      if (Handle != IntPtr.Zero)
        return;

      const string __id = "()V";
      
      // Subclasses get a Java peer of their own type, so Java calls reach their overrides.
      if (GetType () != typeof (Actions_V3)) {
        SetHandle (
            global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), __id),
            JniHandleOwnership.TransferLocalRef);
        global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, __id);
        return;
      }

      // The constructor ID is cached in id_ctor after the first lookup and shared by all later
      // instances.
      if (id_ctor == IntPtr.Zero)
        id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
      // Allocation and <init> are split so that the handle is in place before the Java constructor
      // body runs.
      SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
      JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
    }

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions_V3']/field[@name='ALIAS']"
    [Register ("ALIAS")]
    public const string Alias = (string) "alias";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions_V3']/field[@name='ATTRIBUTE']"
    [Register ("ATTRIBUTE")]
    public const string Attribute = (string) "attribute";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions_V3']/field[@name='CHANGE_DEVICE_ID']"
    [Register ("CHANGE_DEVICE_ID")]
    public const string ChangeDeviceId = (string) "ChangeDeviceID";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions_V3']/field[@name='DEFAULT_VALUES']"
    [Register ("DEFAULT_VALUES")]
    public const string DefaultValues = (string) "default_values";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions_V3']/field[@name='DEVICE_ACTIVATE']"
    [Register ("DEVICE_ACTIVATE")]
    public const string DeviceActivate = (string) "ApplicationActivate";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions_V3']/field[@name='DEVICE_BG']"
    [Register ("DEVICE_BG")]
    public const string DeviceBg = (string) "ApplicationToBG";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions_V3']/field[@name='DEVICE_INCREASE_INAPP_PAYMENT']"
    [Register ("DEVICE_INCREASE_INAPP_PAYMENT")]
    public const string DeviceIncreaseInappPayment = (string) "IncreaseInAppPayment";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions_V3']/field[@name='DEVICE_INCREASE_NUM_OF_PRODUCTS']"
    [Register ("DEVICE_INCREASE_NUM_OF_PRODUCTS")]
    public const string DeviceIncreaseNumOfProducts = (string) "IncreaseNumOfProductPurchased";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions_V3']/field[@name='DEVICE_OPT_OUT']"
    [Register ("DEVICE_OPT_OUT")]
    public const string DeviceOptOut = (string) "OptOut";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions_V3']/field[@name='DEVICE_PUSH_OPEN']"
    [Register ("DEVICE_PUSH_OPEN")]
    public const string DevicePushOpen = (string) "DevicePushOpen";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions_V3']/field[@name='DEVICE_PUSH_RICH_OPEN']"
    [Register ("DEVICE_PUSH_RICH_OPEN")]
    public const string DevicePushRichOpen = (string) "RichPushOpen";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions_V3']/field[@name='DEVICE_REGISTER']"
    [Register ("DEVICE_REGISTER")]
    public const string DeviceRegister = (string) "DeviceAdd";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions_V3']/field[@name='DEVICE_RICH_OPEN']"
    [Register ("DEVICE_RICH_OPEN")]
    public const string DeviceRichOpen = (string) "DeviceRichOpen";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions_V3']/field[@name='DEVICE_SET_ALIAS']"
    [Register ("DEVICE_SET_ALIAS")]
    public const string DeviceSetAlias = (string) "SetAlias";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions_V3']/field[@name='DEVICE_SET_DATES']"
    [Register ("DEVICE_SET_DATES")]
    public const string DeviceSetDates = (string) "SetDateField";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions_V3']/field[@name='DEVICE_SET_NUMERIC']"
    [Register ("DEVICE_SET_NUMERIC")]
    public const string DeviceSetNumeric = (string) "SetNumericField";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions_V3']/field[@name='DEVICE_SET_QUIET_TIME']"
    [Register ("DEVICE_SET_QUIET_TIME")]
    public const string DeviceSetQuietTime = (string) "SetQuietTime";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions_V3']/field[@name='DEVICE_SET_TAGS']"
    [Register ("DEVICE_SET_TAGS")]
    public const string DeviceSetTags = (string) "SetTags";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions_V3']/field[@name='DEVICE_TAGS']"
    [Register ("DEVICE_TAGS")]
    public const string DeviceTags = (string) "DeviceTags";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions_V3']/field[@name='DEVICE_UPDATE']"
    [Register ("DEVICE_UPDATE")]
    public const string DeviceUpdate = (string) "UpdateFields";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions_V3']/field[@name='DEVICE_UPDATE_TAGS']"
    [Register ("DEVICE_UPDATE_TAGS")]
    public const string DeviceUpdateTags = (string) "UpdateTags";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions_V3']/field[@name='DEV_ENV']"
    [Register ("DEV_ENV")]
    public const string DevEnv = (string) "dev";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions_V3']/field[@name='GET']"
    [Register ("GET")]
    public const string Get = (string) "get";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions_V3']/field[@name='GET_APPLICATION_CONFIGURATION']"
    [Register ("GET_APPLICATION_CONFIGURATION")]
    public const string GetApplicationConfiguration = (string) "app_conf";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions_V3']/field[@name='GET_APPLICATION_TAGS']"
    [Register ("GET_APPLICATION_TAGS")]
    public const string GetApplicationTags = (string) "app_tags";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions_V3']/field[@name='GET_DEVICE_MESSAGES']"
    [Register ("GET_DEVICE_MESSAGES")]
    public const string GetDeviceMessages = (string) "messages";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions_V3']/field[@name='GET_SERVER_TIME']"
    [Register ("GET_SERVER_TIME")]
    public const string GetServerTime = (string) "time";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions_V3']/field[@name='GET_TAGS']"
    [Register ("GET_TAGS")]
    public const string GetTags = (string) "tags";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions_V3']/field[@name='INTERSTITIAL']"
    [Register ("INTERSTITIAL")]
    public const string Interstitial = (string) "interstitial";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions_V3']/field[@name='KEY_VALUE']"
    [Register ("KEY_VALUE")]
    public const string KeyValue = (string) "key-value";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions_V3']/field[@name='PROD_ENV']"
    [Register ("PROD_ENV")]
    public const string ProdEnv = (string) "prod";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions_V3']/field[@name='PUSH']"
    [Register ("PUSH")]
    public const string Push = (string) "push";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions_V3']/field[@name='QA_ENV']"
    [Register ("QA_ENV")]
    public const string QaEnv = (string) "qa";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions_V3']/field[@name='REGISTER_DEVICE']"
    [Register ("REGISTER_DEVICE")]
    public const string RegisterDevice = (string) "register";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions_V3']/field[@name='REMOVE']"
    [Register ("REMOVE")]
    public const string Remove = (string) "remove";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions_V3']/field[@name='REPORT_APPLICATION_ACTIVE']"
    [Register ("REPORT_APPLICATION_ACTIVE")]
    public const string ReportApplicationActive = (string) "activation";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions_V3']/field[@name='REPORT_DEVICE_MESSAGE_ACTION_OPEN']"
    [Register ("REPORT_DEVICE_MESSAGE_ACTION_OPEN")]
    public const string ReportDeviceMessageActionOpen = (string) "rich_open";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions_V3']/field[@name='REPORT_DEVICE_PUSH_OPEN']"
    [Register ("REPORT_DEVICE_PUSH_OPEN")]
    public const string ReportDevicePushOpen = (string) "push_open";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions_V3']/field[@name='SEGMENT']"
    [Register ("SEGMENT")]
    public const string Segment = (string) "segment";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions_V3']/field[@name='SET']"
    [Register ("SET")]
    public const string Set = (string) "set";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions_V3']/field[@name='TAG']"
    [Register ("TAG")]
    public const string Tag = (string) "tag";

  }
}
