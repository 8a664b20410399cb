/*
 * Exposes a Java service-manager class and an abstract handler class to managed Android code
 * through JNI. The Java class reference is found once and cached in a static handle, and each
 * method ID is resolved on its first call and then reused. Managed calls go out through JNIEnv.
 * The static n_ methods take calls coming back from Java, map the Java pointer to its managed
 * wrapper and run the matching override, so a managed subclass can replace the Java behaviour. The
 * callback delegates are built lazily and are named in each Register attribute.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;


namespace Com.Google.Analytics.Tracking.Android
{
    [Register("com/google/analytics/tracking/android/GAServiceManager", DoNotGenerateAcw = true)]
    public class GAServiceManager : ServiceManager
    {
        /// <summary>
        /// Filled by FindClass on the first access to class_ref and reused after that.
        /// </summary>
        internal static IntPtr java_class_handle;
        static IntPtr id_getInstance;
        static Delegate cb_dispatchLocalHits;
        static IntPtr id_dispatchLocalHits;
        static Delegate cb_setForceLocalDispatch;
        static IntPtr id_setForceLocalDispatch;
        static Delegate cb_setLocalDispatchPeriod_I;
        static IntPtr id_setLocalDispatchPeriod_I;

        internal static IntPtr class_ref
        {
            get { return JNIEnv.FindClass("com/google/analytics/tracking/android/GAServiceManager", ref java_class_handle); }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType tell the base wrapper which Java class and managed type
        /// this binding stands for, and the methods below compare GetType() against ThresholdType.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        protected override Type ThresholdType
        {
            get { return typeof(GAServiceManager); }
        }

        /// <summary>
        /// Wraps an existing Java reference, and transfer says whether the wrapper takes over that
        /// reference.
        /// </summary>
        protected GAServiceManager(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public static GAServiceManager Instance
        {
            [Register("getInstance", "()Lcom/google/analytics/tracking/android/GAServiceManager;", "GetGetInstanceHandler")]
            get 
            {
                // The static method ID is looked up only while it is still zero, so the lookup
                // cost is paid once.
                if (id_getInstance == IntPtr.Zero)
                    id_getInstance = JNIEnv.GetStaticMethodID(class_ref, "getInstance", "()Lcom/google/analytics/tracking/android/GAServiceManager;");
                // TransferLocalRef hands the local reference returned by the call to the wrapper,
                // so the wrapper releases it.
                return Java.Lang.Object.GetObject<GAServiceManager>(JNIEnv.CallStaticObjectMethod(class_ref, id_getInstance), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Returns the cached marshalling delegate that Java-side calls to dispatchLocalHits are
        /// routed through, creating it only on the first request.
        /// </summary>
        static Delegate GetDispatchLocalHitsHandler()
        {
            if (cb_dispatchLocalHits == null)
                cb_dispatchLocalHits = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr>(n_DispatchLocalHits));
            return cb_dispatchLocalHits;
        }

        static void n_DispatchLocalHits(IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer is used because the pointer still belongs to the Java caller, so the
            // wrapper must not release it.
            GAServiceManager __this = Java.Lang.Object.GetObject<GAServiceManager>(native__this, JniHandleOwnership.DoNotTransfer);
            __this.DispatchLocalHits();
        }

        [Register("dispatchLocalHits", "()V", "GetDispatchLocalHitsHandler")]
        public override void DispatchLocalHits()
        {
            if (id_dispatchLocalHits == IntPtr.Zero)
                id_dispatchLocalHits = JNIEnv.GetMethodID(class_ref, "dispatchLocalHits", "()V");

            // If the object is exactly this type, a normal virtual call is made. For a managed
            // subclass, the nonvirtual call runs the Java implementation directly, so a subclass
            // override that calls base does not loop back into itself.
            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_dispatchLocalHits);
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, id_dispatchLocalHits);
        }

        static Delegate GetSetForceLocalDispatchHandler()
        {
            if (cb_setForceLocalDispatch == null)
                cb_setForceLocalDispatch = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr>(n_SetForceLocalDispatch));
            return cb_setForceLocalDispatch;
        }

        static void n_SetForceLocalDispatch(IntPtr jnienv, IntPtr native__this)
        {
            GAServiceManager __this = Java.Lang.Object.GetObject<GAServiceManager>(native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetForceLocalDispatch();
        }

        [Register("setForceLocalDispatch", "()V", "GetSetForceLocalDispatchHandler")]
        public override void SetForceLocalDispatch()
        {
            if (id_setForceLocalDispatch == IntPtr.Zero)
                id_setForceLocalDispatch = JNIEnv.GetMethodID(class_ref, "setForceLocalDispatch", "()V");

            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_setForceLocalDispatch);
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, id_setForceLocalDispatch);
        }

        static Delegate GetSetLocalDispatchPeriod_IHandler()
        {
            if (cb_setLocalDispatchPeriod_I == null)
                cb_setLocalDispatchPeriod_I = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, int>(n_SetLocalDispatchPeriod_I));
            return cb_setLocalDispatchPeriod_I;
        }

        /// <summary>
        /// The Java int arrives as p0 and is passed unchanged to the managed override.
        /// </summary>
        static void n_SetLocalDispatchPeriod_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            GAServiceManager __this = Java.Lang.Object.GetObject<GAServiceManager>(native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetLocalDispatchPeriod(p0);
        }

        [Register("setLocalDispatchPeriod", "(I)V", "GetSetLocalDispatchPeriod_IHandler")]
        public override void SetLocalDispatchPeriod(int p0)
        {
            if (id_setLocalDispatchPeriod_I == IntPtr.Zero)
                id_setLocalDispatchPeriod_I = JNIEnv.GetMethodID(class_ref, "setLocalDispatchPeriod", "(I)V");

            // The int is packed into a one-element JValue array to match the (I)V signature, so a
            // period of 30 becomes args[0] holding 30.
            JValue[] args = new JValue[1];
            args[0] = new JValue(p0);

            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_setLocalDispatchPeriod_I, args);
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, id_setLocalDispatchPeriod_I, args);
        }
	}

	[Register("com/google/analytics/tracking/android/TrackerHandler", DoNotGenerateAcw = true)]
	public abstract class TrackerHandler : Java.Lang.Object
    {
        /// <summary>
        /// Only a wrapping constructor is declared, so instances come from existing Java
        /// references.
        /// </summary>
        protected TrackerHandler(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
	}
}
