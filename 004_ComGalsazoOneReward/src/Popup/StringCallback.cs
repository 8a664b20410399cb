/*
 * Exposes a Java StringCallback interface, whose single method is pass, as IStringCallback, and
 * provides an invoker that implements it over any Java object of that interface. The invoker
 * checks the object's type when wrapping it. It keeps a global reference to the object's runtime
 * class for method lookups and releases that reference on dispose. Java reaches managed
 * implementations through the n_ handler.
 */
using System;
using Android.Runtime;

namespace Com.Galsazo.One.Reward.Popup {
  public interface IStringCallback : IJavaObject {

    void Pass (string p0);

  }
  
  [Register ("com/galsazo/one/reward/popup/StringCallback", DoNotGenerateAcw=true)]
  internal class IStringCallbackInvoker : Java.Lang.Object, IStringCallback {
    /// <summary>
    /// This static field is set once when the invoker type is first used, and Validate checks every
    /// wrapped handle against it.
    /// </summary>
    static IntPtr java_class_ref = JNIEnv.FindClass ("com/galsazo/one/reward/popup/StringCallback");

    IntPtr class_ref;
    
    public static IStringCallback GetObject (IntPtr handle, JniHandleOwnership transfer)
    {
      return Java.Lang.Object.GetObject<IStringCallback> (handle, transfer);
    }
    
    /// <summary>
    /// Runs before the base constructor takes the handle. A handle of the wrong type therefore
    /// throws InvalidCastException naming its actual Java class, instead of producing a broken
    /// wrapper.
    /// </summary>
    static IntPtr Validate (IntPtr handle)
    {
      if (!JNIEnv.IsInstanceOf (handle, java_class_ref)) {
        throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
              JNIEnv.GetClassNameFromInstance (handle), "com.galsazo.one.reward.popup.StringCallback"));
      }
      return handle;
    }
    
    /// <summary>
    /// Deleting the global class reference and then zeroing it means a second Dispose finds zero
    /// and skips the delete.
    /// </summary>
    protected override void Dispose (bool disposing)
    {
      if (class_ref != IntPtr.Zero)
        JNIEnv.DeleteGlobalRef (class_ref);
      class_ref = IntPtr.Zero;
      base.Dispose (disposing);
    }
    
    public IStringCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
    {
      // The local class reference is promoted to a global one so that it outlives this
      // constructor, and the local reference is then freed.
      IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
      class_ref = JNIEnv.NewGlobalRef (local_ref);
      JNIEnv.DeleteLocalRef (local_ref);
    }

    /// <summary>
    /// Unlike in the class wrappers, the threshold here is the wrapped object's own runtime class,
    /// so method lookups find the implementing class's methods.
    /// </summary>
    protected override IntPtr ThresholdClass {
      get { return class_ref; }
    }

    protected override Type ThresholdType {
      get { return typeof (IStringCallbackInvoker); }
    }

    static Delegate cb_pass_Ljava_lang_String_;
#pragma warning disable 0169
    static Delegate GetPass_Ljava_lang_String_Handler ()
    {
      if (cb_pass_Ljava_lang_String_ == null)
        cb_pass_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Pass_Ljava_lang_String_);
      return cb_pass_Ljava_lang_String_;
    }

    /// <summary>
    /// Serves as the entry from Java into a managed implementation: it looks up the peer without
    /// ownership, copies the borrowed string, then calls Pass.
    /// </summary>
    static void n_Pass_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
    {
      IStringCallback __this = GetObject<IStringCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
      __this.Pass (p0);
    }
#pragma warning restore 0169

    /// <summary>
    /// The ID is cached per invoker rather than statically, because each invoker may wrap a
    /// different runtime class.
    /// </summary>
    IntPtr id_pass_Ljava_lang_String_;
    public void Pass (string p0)
    {
      if (id_pass_Ljava_lang_String_ == IntPtr.Zero)
        id_pass_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "pass", "(Ljava/lang/String;)V");
      // Each call creates one local Java string and deletes it once the call returns.
      IntPtr native_p0 = JNIEnv.NewString (p0);
      JNIEnv.CallVoidMethod  (Handle, id_pass_Ljava_lang_String_, new JValue (native_p0));
      JNIEnv.DeleteLocalRef (native_p0);
    }

  }

}
