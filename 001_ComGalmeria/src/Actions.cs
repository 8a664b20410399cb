using System;
using Android.Runtime;

namespace Com.Galmeria
{
  
  // Metadata.xml XPath class reference: path="/api/package[@name='com.galmeria']/class[@name='Actions']"
  [Register ("com/galmeria/Actions", DoNotGenerateAcw=true)]
  public class Actions : global::Java.Lang.Object
  {
    /// <summary>
    /// Every constant below is a C# const, so its value is compiled into each assembly that uses
    /// it. Editing one here changes nothing in already-built callers until they are rebuilt.
    /// Register only ties each constant to a Java field name; the string itself is fixed here.
    /// </summary>
    internal static new IntPtr java_class_handle;
    internal static IntPtr class_ref {
      get {
        return JNIEnv.FindClass ("com/galmeria/Actions", ref java_class_handle);
      }
    }

    /// <summary>
    /// Used by the runtime to pick virtual or non-virtual dispatch for subclasses. The class binds
    /// no instance methods, so this matters only for types derived from Actions.
    /// </summary>
    protected override IntPtr ThresholdClass {
      get { return global::Com.Galmeria.Actions.class_ref; }
    }

    protected override global::System.Type ThresholdType {
      get { return typeof (global::Com.Galmeria.Actions); }
    }

    /// <summary>
    /// Lets the runtime wrap an existing Java Actions instance. The transfer argument decides who
    /// owns the reference.
    /// </summary>
    protected Actions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

    static IntPtr id_ctor;
    // Metadata.xml XPath constructor reference: path="/api/package[@name='com.galmeria']/class[@name='Actions']/constructor[@name='Actions' and count(parameter)=0]"
    [Register (".ctor", "()V", "")]
    public unsafe Actions () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    {
      // Skips creation when a handle already exists, so that a second Java object is not made for
      // one wrapper.
      if (Handle != IntPtr.Zero)
        return;

      const string __id = "()V";
      
      // Builds the Java peer from the subclass's own type rather than com/galmeria/Actions.
      if (GetType () != typeof (Actions)) {
        SetHandle (
            global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), __id),
            JniHandleOwnership.TransferLocalRef);
        global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, __id);
        return;
      }

      if (id_ctor == IntPtr.Zero)
        id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
      // The handle is set before <init> runs, so the Java constructor can already reach this
      // wrapper.
      SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
      JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
    }

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions']/field[@name='ALIAS']"
    [Register ("ALIAS")]
    public const string Alias = (string) "alias";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions']/field[@name='ATTRIBUTE']"
    [Register ("ATTRIBUTE")]
    public const string Attribute = (string) "attribute";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions']/field[@name='CHANGE_DEVICE_ID']"
    [Register ("CHANGE_DEVICE_ID")]
    public const string ChangeDeviceId = (string) "ChangeDeviceID";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions']/field[@name='GET_APPLICATION_CONFIGURATION']"
    [Register ("GET_APPLICATION_CONFIGURATION")]
    public const string GetApplicationConfiguration = (string) "getApplicationConfiguration";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions']/field[@name='GET_DEVICE_MESSAGES']"
    [Register ("GET_DEVICE_MESSAGES")]
    public const string GetDeviceMessages = (string) "getDeviceMessages";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions']/field[@name='GET_SERVER_TIME']"
    [Register ("GET_SERVER_TIME")]
    public const string GetServerTime = (string) "getServerTime";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions']/field[@name='KEY_VALUE']"
    [Register ("KEY_VALUE")]
    public const string KeyValue = (string) "key-value";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions']/field[@name='PUSH']"
    [Register ("PUSH")]
    public const string Push = (string) "push";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions']/field[@name='REGISTER_DEVICE']"
    [Register ("REGISTER_DEVICE")]
    public const string RegisterDevice = (string) "RegisterDevice";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions']/field[@name='REPORT_APPLICATION_ACTIVE']"
    [Register ("REPORT_APPLICATION_ACTIVE")]
    public const string ReportApplicationActive = (string) "ReportApplicationActive";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions']/field[@name='REPORT_DEVICE_MESSAGE_ACTION_OPEN']"
    [Register ("REPORT_DEVICE_MESSAGE_ACTION_OPEN")]
    public const string ReportDeviceMessageActionOpen = (string) "ReportDeviceMessageActionOpen";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions']/field[@name='REPORT_DEVICE_PUSH_OPEN']"
    [Register ("REPORT_DEVICE_PUSH_OPEN")]
    public const string ReportDevicePushOpen = (string) "ReportDevicePushOpen";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions']/field[@name='SEGMENT']"
    [Register ("SEGMENT")]
    public const string Segment = (string) "segment";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.galmeria']/class[@name='Actions']/field[@name='TAG']"
    [Register ("TAG")]
    public const string Tag = (string) "tag";

  }
}
