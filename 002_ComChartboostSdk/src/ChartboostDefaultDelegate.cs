/*
 * Binds a Java delegate class so that its callback methods can be overridden in a managed subclass
 * and called from Java, and so that managed code can call the Java implementations. Each Java
 * method has two lazily filled static fields. One is a cached JNI method ID, used when C# calls
 * down into Java. The other is a cached marshalling delegate, which the runtime gets from the
 * handler getter named in the Register attribute when Java calls up into C#. Calls up from Java
 * pass through an n_ method, which uses GetThis and GetArgument to find the managed peer and
 * convert the string before calling the public virtual method. Calls down from C# pass through
 * InvokeVoid or InvokeBoolean, and all shared state is looked up on first use, so no setup call
 * has to come first.
 */
using System;


using Android.Runtime;

//Import Statments
using Com.Chartboost.Sdk;
using Java.Lang;

namespace Com.Chartboost.Sdk {



    //Class Methods
    [global::Android.Runtime.Register ("com/chartboost/sdk/ChartboostDefaultDelegate", DoNotGenerateAcw=true)]
    public abstract class ChartboostDefaultDelegate : Java.Lang.Object, IChartboostDelegate {

        /// <summary>
        /// Cache slot for the JNI class reference. It starts at zero, is filled by FindClass on the
        /// first read of class_ref, and is reused after that.
        /// </summary>
        internal static IntPtr java_class_handle;

        /// <summary>
        /// Every method-ID lookup and the non-virtual dispatch path go through this property. They
        /// therefore all resolve against this Java class, never against the Java class of a runtime
        /// subclass.
        /// </summary>
        internal static IntPtr class_ref {
            get { return JNIEnv.FindClass ("com/chartboost/sdk/ChartboostDefaultDelegate", ref java_class_handle); }
        }

        /// <summary>
        /// Names the Java class that owns the non-virtual method bodies. The invoke helpers pass it
        /// to CallNonvirtual when the object is a managed subclass.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        /// <summary>
        /// Compared with GetType() in InvokeVoid and InvokeBoolean. Equality means the object is
        /// exactly this bound type; any other result means a managed subclass whose overrides must
        /// not be re-entered.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return typeof (ChartboostDefaultDelegate); }
        }

        /// <summary>
        /// Wraps an existing Java object. The transfer value says whether this wrapper takes over
        /// the given reference or leaves it with the caller.
        /// </summary>
        protected ChartboostDefaultDelegate (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }



        /// <summary>
        /// Cached JNI ID of the Java no-argument constructor. It stays zero until the bound-type
        /// branch below first runs.
        /// </summary>
        static IntPtr id_ctor;

        /// <summary>
        /// Passing IntPtr.Zero to the base constructor leaves the handle unset, so the body can
        /// choose which Java object to create.
        /// </summary>
        [Register (".ctor", "()V", "")]
        public ChartboostDefaultDelegate () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A handle that is already set means a Java peer exists for this instance, and
            // creating a second Java object would replace it.
            if (Handle != IntPtr.Zero)
                return;

            // For a managed subclass, the Java object is created from the subclass type, so the
            // Java side is that subclass's callable wrapper. Java calls to overridden callbacks
            // then reach the C# overrides; a plain instance of the Java class would never call
            // them.
            if (GetType () != typeof (ChartboostDefaultDelegate)) {
                // StartCreateInstance allocates the object and FinishCreateInstance runs its "()V"
                // constructor. SetHandle must come between the two so the second call has an
                // object to initialize, and TransferLocalRef hands the new local reference to this
                // wrapper.
                SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, "()V");
                return;
            }

            // The constructor ID depends only on the class, so it is looked up once and reused by
            // later constructions.
            if (id_ctor == IntPtr.Zero)
                id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
            // Same allocate-then-construct order as the subclass branch, but it uses the cached
            // class reference and constructor ID instead of the runtime type.
            SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
        }



        // Calls the Java method virtually when this is the bound type itself, otherwise non-virtually on the Java class.
        void InvokeVoid (IntPtr methodId, params JValue[] args)
        {
            // If a subclass called the base method virtually, the call would reach the Java
            // wrapper, which calls the C# override, which calls base again, and this would never
            // end. The non-virtual call runs the Java class's own body instead.
            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod (Handle, methodId, args);
            else
                JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, methodId, args);
        }

        /// <summary>
        /// Same dispatch choice as InvokeVoid, for Java methods returning Z. The Java boolean is
        /// returned to the caller unchanged.
        /// </summary>
        bool InvokeBoolean (IntPtr methodId, params JValue[] args)
        {
            if (GetType () == ThresholdType)
                return JNIEnv.CallBooleanMethod (Handle, methodId, args);
            return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, methodId, args);
        }

        /// <summary>
        /// Maps the Java this pointer of an incoming callback to its managed peer. DoNotTransfer
        /// leaves the reference owned by the JNI call, which frees its local references when the
        /// native method returns.
        /// </summary>
        static ChartboostDefaultDelegate GetThis (IntPtr jnienv, IntPtr native__this)
        {
            return Java.Lang.Object.GetObject<ChartboostDefaultDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        }

        /// <summary>
        /// Converts a callback's JNI string argument to a .NET string without taking over or
        /// releasing the JNI reference, for the same reason as GetThis.
        /// </summary>
        static global::System.String GetArgument (IntPtr native_p0)
        {
            return JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
        }



        /// <summary>
        /// Marshalling delegate for the Java didCacheInterstitial callback. It is built once and
        /// held in this static field so it stays reachable while Java may call it.
        /// </summary>
        static Delegate cb_didCacheInterstitial_Ljava_lang_String_;
        /// <summary>
        /// Cached JNI method ID. It stays zero until DidCacheInterstitial is first called from C#.
        /// </summary>
        static IntPtr id_didCacheInterstitial_Ljava_lang_String_;

        /// <summary>
        /// Named as the third argument of the Register attribute below. The runtime calls it to get
        /// the delegate it binds to the Java method.
        /// </summary>
        static Delegate GetDidCacheInterstitial_Ljava_lang_String_Handler ()
        {
            // Action<IntPtr, IntPtr, IntPtr> matches the (Ljava/lang/String;)V signature: the JNI
            // environment, the Java this pointer and one string reference.
            if (cb_didCacheInterstitial_Ljava_lang_String_ == null)
                cb_didCacheInterstitial_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_DidCacheInterstitial_Ljava_lang_String_));
            return cb_didCacheInterstitial_Ljava_lang_String_;
        }

        /// <summary>
        /// Entry point from Java. The managed call that follows is virtual, so a subclass override
        /// is the code that runs.
        /// </summary>
        static void n_DidCacheInterstitial_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            // Example: Java calling didCacheInterstitial("Home") arrives here and ends in
            // DidCacheInterstitial("Home") on the managed object bound to native__this.
            GetThis (jnienv, native__this).DidCacheInterstitial (GetArgument (native_p0));
        }

        // This method will fire when an interstitial with the given location has successfully loaded.
        // @param location The location for the interstitial view.
        [Register ("didCacheInterstitial", "(Ljava/lang/String;)V", "GetDidCacheInterstitial_Ljava_lang_String_Handler")]
        public virtual void DidCacheInterstitial (global::System.String p0)
        {
            // The ID is resolved against class_ref rather than the runtime type, so one cached
            // value serves every subclass.
            if (id_didCacheInterstitial_Ljava_lang_String_ == IntPtr.Zero)
                id_didCacheInterstitial_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "didCacheInterstitial", "(Ljava/lang/String;)V");
            // The .NET string is copied into a new JNI local reference that is only needed for the
            // call.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            InvokeVoid (id_didCacheInterstitial_Ljava_lang_String_, new JValue (native_p0));
            // Freed right after the call, so that calling this often from a long-running managed
            // loop does not fill the JNI local reference table.
            JNIEnv.DeleteLocalRef (native_p0);
        }



        /// <summary>
        /// Delegate for the argument-free didCacheMoreApps callback, created on the first request
        /// from the runtime.
        /// </summary>
        static Delegate cb_didCacheMoreApps;
        static IntPtr id_didCacheMoreApps;

        static Delegate GetDidCacheMoreAppsHandler ()
        {
            // Action<IntPtr, IntPtr> fits the ()V signature: only the JNI environment and the Java
            // this pointer are passed.
            if (cb_didCacheMoreApps == null)
                cb_didCacheMoreApps = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr> (n_DidCacheMoreApps));
            return cb_didCacheMoreApps;
        }

        static void n_DidCacheMoreApps (IntPtr jnienv, IntPtr native__this)
        {
            // No argument conversion is needed; the peer is looked up and its virtual method is
            // called.
            GetThis (jnienv, native__this).DidCacheMoreApps ();
        }

        // This method will fire when the more apps page with the given location has successfully loaded.
        [Register ("didCacheMoreApps", "()V", "GetDidCacheMoreAppsHandler")]
        public virtual void DidCacheMoreApps ()
        {
            // Zero means the ID has not been looked up yet; after the lookup it is reused.
            if (id_didCacheMoreApps == IntPtr.Zero)
                id_didCacheMoreApps = JNIEnv.GetMethodID (class_ref, "didCacheMoreApps", "()V");
            // Nothing is allocated for a call with no arguments, so there is no local reference to
            // free.
            InvokeVoid (id_didCacheMoreApps);
        }



        /// <summary>
        /// Delegate and method ID for didClickInterstitial, filled lazily like the other callback
        /// pairs.
        /// </summary>
        static Delegate cb_didClickInterstitial_Ljava_lang_String_;
        static IntPtr id_didClickInterstitial_Ljava_lang_String_;

        static Delegate GetDidClickInterstitial_Ljava_lang_String_Handler ()
        {
            // Built at most once per process on this thread's first request. Later requests return
            // the same instance.
            if (cb_didClickInterstitial_Ljava_lang_String_ == null)
                cb_didClickInterstitial_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_DidClickInterstitial_Ljava_lang_String_));
            return cb_didClickInterstitial_Ljava_lang_String_;
        }

        static void n_DidClickInterstitial_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            // The location string from Java becomes the p0 argument of the managed override.
            GetThis (jnienv, native__this).DidClickInterstitial (GetArgument (native_p0));
        }

        // This method will fire when an interstitial with the given location has been clicked.
        // @param location The location for the interstitial view.
        [Register ("didClickInterstitial", "(Ljava/lang/String;)V", "GetDidClickInterstitial_Ljava_lang_String_Handler")]
        public virtual void DidClickInterstitial (global::System.String p0)
        {
            if (id_didClickInterstitial_Ljava_lang_String_ == IntPtr.Zero)
                id_didClickInterstitial_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "didClickInterstitial", "(Ljava/lang/String;)V");
            // A null p0 goes into NewString unchanged; what Java receives in that case depends on
            // NewString.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            InvokeVoid (id_didClickInterstitial_Ljava_lang_String_, new JValue (native_p0));
            // The reference is freed only after InvokeVoid returns, because Java may read the
            // string during the call.
            JNIEnv.DeleteLocalRef (native_p0);
        }



        /// <summary>
        /// Delegate and method ID for the argument-free didClickMoreApps callback.
        /// </summary>
        static Delegate cb_didClickMoreApps;
        static IntPtr id_didClickMoreApps;

        static Delegate GetDidClickMoreAppsHandler ()
        {
            if (cb_didClickMoreApps == null)
                cb_didClickMoreApps = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr> (n_DidClickMoreApps));
            return cb_didClickMoreApps;
        }

        static void n_DidClickMoreApps (IntPtr jnienv, IntPtr native__this)
        {
            // Routes the Java call to the managed override of DidClickMoreApps.
            GetThis (jnienv, native__this).DidClickMoreApps ();
        }

        // This method will fire when more apps page target app has been clicked.
        [Register ("didClickMoreApps", "()V", "GetDidClickMoreAppsHandler")]
        public virtual void DidClickMoreApps ()
        {
            if (id_didClickMoreApps == IntPtr.Zero)
                id_didClickMoreApps = JNIEnv.GetMethodID (class_ref, "didClickMoreApps", "()V");
            // For a subclass instance this runs the Java class's own body, not the subclass
            // override.
            InvokeVoid (id_didClickMoreApps);
        }



        /// <summary>
        /// Delegate and method ID for didCloseInterstitial, which carries a location string.
        /// </summary>
        static Delegate cb_didCloseInterstitial_Ljava_lang_String_;
        static IntPtr id_didCloseInterstitial_Ljava_lang_String_;

        static Delegate GetDidCloseInterstitial_Ljava_lang_String_Handler ()
        {
            if (cb_didCloseInterstitial_Ljava_lang_String_ == null)
                cb_didCloseInterstitial_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_DidCloseInterstitial_Ljava_lang_String_));
            return cb_didCloseInterstitial_Ljava_lang_String_;
        }

        static void n_DidCloseInterstitial_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            // Converts the location and forwards it to DidCloseInterstitial on the managed peer.
            GetThis (jnienv, native__this).DidCloseInterstitial (GetArgument (native_p0));
        }

        // This method will fire when an interstitial with the given location has been closed.
        // @param location The location for the interstitial view.
        [Register ("didCloseInterstitial", "(Ljava/lang/String;)V", "GetDidCloseInterstitial_Ljava_lang_String_Handler")]
        public virtual void DidCloseInterstitial (global::System.String p0)
        {
            if (id_didCloseInterstitial_Ljava_lang_String_ == IntPtr.Zero)
                id_didCloseInterstitial_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "didCloseInterstitial", "(Ljava/lang/String;)V");
            // The string lives as a local reference only for the duration of the InvokeVoid call.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            InvokeVoid (id_didCloseInterstitial_Ljava_lang_String_, new JValue (native_p0));
            JNIEnv.DeleteLocalRef (native_p0);
        }



        /// <summary>
        /// Delegate and method ID for the argument-free didCloseMoreApps callback.
        /// </summary>
        static Delegate cb_didCloseMoreApps;
        static IntPtr id_didCloseMoreApps;

        static Delegate GetDidCloseMoreAppsHandler ()
        {
            if (cb_didCloseMoreApps == null)
                cb_didCloseMoreApps = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr> (n_DidCloseMoreApps));
            return cb_didCloseMoreApps;
        }

        static void n_DidCloseMoreApps (IntPtr jnienv, IntPtr native__this)
        {
            // Forwards the Java call to DidCloseMoreApps on the managed peer.
            GetThis (jnienv, native__this).DidCloseMoreApps ();
        }

        // This method will fire when the more app page has been closed.
        [Register ("didCloseMoreApps", "()V", "GetDidCloseMoreAppsHandler")]
        public virtual void DidCloseMoreApps ()
        {
            if (id_didCloseMoreApps == IntPtr.Zero)
                id_didCloseMoreApps = JNIEnv.GetMethodID (class_ref, "didCloseMoreApps", "()V");
            // Dispatched through InvokeVoid, so the virtual or non-virtual choice depends on
            // GetType().
            InvokeVoid (id_didCloseMoreApps);
        }



        /// <summary>
        /// Delegate and method ID for didDismissInterstitial, bound the same way as the other
        /// location callbacks.
        /// </summary>
        static Delegate cb_didDismissInterstitial_Ljava_lang_String_;
        static IntPtr id_didDismissInterstitial_Ljava_lang_String_;

        static Delegate GetDidDismissInterstitial_Ljava_lang_String_Handler ()
        {
            if (cb_didDismissInterstitial_Ljava_lang_String_ == null)
                cb_didDismissInterstitial_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_DidDismissInterstitial_Ljava_lang_String_));
            return cb_didDismissInterstitial_Ljava_lang_String_;
        }

        static void n_DidDismissInterstitial_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            // The managed override receives the converted location string.
            GetThis (jnienv, native__this).DidDismissInterstitial (GetArgument (native_p0));
        }

        // This method will fire when an interstitial with the given location is about to be dismissed.
        // DISCLAIMER: This method is deprecated and will be replaced by {@link #didCloseInterstitial}
        // @param location The location for the interstitial view.
        [Register ("didDismissInterstitial", "(Ljava/lang/String;)V", "GetDidDismissInterstitial_Ljava_lang_String_Handler")]
        public virtual void DidDismissInterstitial (global::System.String p0)
        {
            if (id_didDismissInterstitial_Ljava_lang_String_ == IntPtr.Zero)
                id_didDismissInterstitial_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "didDismissInterstitial", "(Ljava/lang/String;)V");
            // Same create, call, delete order as the other string-taking methods.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            InvokeVoid (id_didDismissInterstitial_Ljava_lang_String_, new JValue (native_p0));
            JNIEnv.DeleteLocalRef (native_p0);
        }



        /// <summary>
        /// Delegate and method ID for the argument-free didDismissMoreApps callback.
        /// </summary>
        static Delegate cb_didDismissMoreApps;
        static IntPtr id_didDismissMoreApps;

        static Delegate GetDidDismissMoreAppsHandler ()
        {
            if (cb_didDismissMoreApps == null)
                cb_didDismissMoreApps = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr> (n_DidDismissMoreApps));
            return cb_didDismissMoreApps;
        }

        static void n_DidDismissMoreApps (IntPtr jnienv, IntPtr native__this)
        {
            // Forwards the Java call to DidDismissMoreApps on the managed peer.
            GetThis (jnienv, native__this).DidDismissMoreApps ();
        }

        // This method will fire when the more apps display activity is about to finish.
        // DISCLAIMER: This method is deprecated and will be replaced by {@link #didCloseMoreApps}
        [Register ("didDismissMoreApps", "()V", "GetDidDismissMoreAppsHandler")]
        public virtual void DidDismissMoreApps ()
        {
            if (id_didDismissMoreApps == IntPtr.Zero)
                id_didDismissMoreApps = JNIEnv.GetMethodID (class_ref, "didDismissMoreApps", "()V");
            // Calls the Java body; nothing is returned.
            InvokeVoid (id_didDismissMoreApps);
        }



        /// <summary>
        /// Delegate and method ID for didFailToLoadInterstitial, which carries a location string.
        /// </summary>
        static Delegate cb_didFailToLoadInterstitial_Ljava_lang_String_;
        static IntPtr id_didFailToLoadInterstitial_Ljava_lang_String_;

        static Delegate GetDidFailToLoadInterstitial_Ljava_lang_String_Handler ()
        {
            if (cb_didFailToLoadInterstitial_Ljava_lang_String_ == null)
                cb_didFailToLoadInterstitial_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_DidFailToLoadInterstitial_Ljava_lang_String_));
            return cb_didFailToLoadInterstitial_Ljava_lang_String_;
        }

        static void n_DidFailToLoadInterstitial_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            // The location from Java is converted before the managed failure handler runs.
            GetThis (jnienv, native__this).DidFailToLoadInterstitial (GetArgument (native_p0));
        }

        // This method will fire when an interstitial with the given location has failed to load.
        // @param location The location for the interstitial view.
        [Register ("didFailToLoadInterstitial", "(Ljava/lang/String;)V", "GetDidFailToLoadInterstitial_Ljava_lang_String_Handler")]
        public virtual void DidFailToLoadInterstitial (global::System.String p0)
        {
            if (id_didFailToLoadInterstitial_Ljava_lang_String_ == IntPtr.Zero)
                id_didFailToLoadInterstitial_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "didFailToLoadInterstitial", "(Ljava/lang/String;)V");
            // Copies p0 into a JNI local reference that is freed right after the call.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            InvokeVoid (id_didFailToLoadInterstitial_Ljava_lang_String_, new JValue (native_p0));
            JNIEnv.DeleteLocalRef (native_p0);
        }



        /// <summary>
        /// Delegate and method ID for the argument-free didFailToLoadMoreApps callback.
        /// </summary>
        static Delegate cb_didFailToLoadMoreApps;
        static IntPtr id_didFailToLoadMoreApps;

        static Delegate GetDidFailToLoadMoreAppsHandler ()
        {
            if (cb_didFailToLoadMoreApps == null)
                cb_didFailToLoadMoreApps = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr> (n_DidFailToLoadMoreApps));
            return cb_didFailToLoadMoreApps;
        }

        static void n_DidFailToLoadMoreApps (IntPtr jnienv, IntPtr native__this)
        {
            // Forwards the Java call to DidFailToLoadMoreApps on the managed peer.
            GetThis (jnienv, native__this).DidFailToLoadMoreApps ();
        }

        // This method will fire when the more app camp failed to load.
        [Register ("didFailToLoadMoreApps", "()V", "GetDidFailToLoadMoreAppsHandler")]
        public virtual void DidFailToLoadMoreApps ()
        {
            if (id_didFailToLoadMoreApps == IntPtr.Zero)
                id_didFailToLoadMoreApps = JNIEnv.GetMethodID (class_ref, "didFailToLoadMoreApps", "()V");
            // Calls through InvokeVoid with no JValue arguments.
            InvokeVoid (id_didFailToLoadMoreApps);
        }



        /// <summary>
        /// Delegate and method ID for didFailToLoadUrl, whose one string argument is passed like a
        /// location.
        /// </summary>
        static Delegate cb_didFailToLoadUrl_Ljava_lang_String_;
        static IntPtr id_didFailToLoadUrl_Ljava_lang_String_;

        static Delegate GetDidFailToLoadUrl_Ljava_lang_String_Handler ()
        {
            if (cb_didFailToLoadUrl_Ljava_lang_String_ == null)
                cb_didFailToLoadUrl_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_DidFailToLoadUrl_Ljava_lang_String_));
            return cb_didFailToLoadUrl_Ljava_lang_String_;
        }

        static void n_DidFailToLoadUrl_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            // The string argument becomes p0 of DidFailToLoadUrl.
            GetThis (jnienv, native__this).DidFailToLoadUrl (GetArgument (native_p0));
        }

        // This will fire if loading app chart failed.
        [Register ("didFailToLoadUrl", "(Ljava/lang/String;)V", "GetDidFailToLoadUrl_Ljava_lang_String_Handler")]
        public virtual void DidFailToLoadUrl (global::System.String p0)
        {
            if (id_didFailToLoadUrl_Ljava_lang_String_ == IntPtr.Zero)
                id_didFailToLoadUrl_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "didFailToLoadUrl", "(Ljava/lang/String;)V");
            // The string is converted and freed around the call, as in the location callbacks.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            InvokeVoid (id_didFailToLoadUrl_Ljava_lang_String_, new JValue (native_p0));
            JNIEnv.DeleteLocalRef (native_p0);
        }



        /// <summary>
        /// Delegate and method ID for didShowInterstitial, which carries a location string.
        /// </summary>
        static Delegate cb_didShowInterstitial_Ljava_lang_String_;
        static IntPtr id_didShowInterstitial_Ljava_lang_String_;

        static Delegate GetDidShowInterstitial_Ljava_lang_String_Handler ()
        {
            if (cb_didShowInterstitial_Ljava_lang_String_ == null)
                cb_didShowInterstitial_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_DidShowInterstitial_Ljava_lang_String_));
            return cb_didShowInterstitial_Ljava_lang_String_;
        }

        static void n_DidShowInterstitial_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            // Forwards the converted location to DidShowInterstitial on the managed peer.
            GetThis (jnienv, native__this).DidShowInterstitial (GetArgument (native_p0));
        }

        // This method will fire when an interstitial with the given location is about to be shown.
        // @param location The location for the interstitial view.
        [Register ("didShowInterstitial", "(Ljava/lang/String;)V", "GetDidShowInterstitial_Ljava_lang_String_Handler")]
        public virtual void DidShowInterstitial (global::System.String p0)
        {
            if (id_didShowInterstitial_Ljava_lang_String_ == IntPtr.Zero)
                id_didShowInterstitial_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "didShowInterstitial", "(Ljava/lang/String;)V");
            // The local reference created here is released after InvokeVoid returns.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            InvokeVoid (id_didShowInterstitial_Ljava_lang_String_, new JValue (native_p0));
            JNIEnv.DeleteLocalRef (native_p0);
        }



        /// <summary>
        /// Delegate and method ID for the argument-free didShowMoreApps callback.
        /// </summary>
        static Delegate cb_didShowMoreApps;
        static IntPtr id_didShowMoreApps;

        static Delegate GetDidShowMoreAppsHandler ()
        {
            if (cb_didShowMoreApps == null)
                cb_didShowMoreApps = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr> (n_DidShowMoreApps));
            return cb_didShowMoreApps;
        }

        static void n_DidShowMoreApps (IntPtr jnienv, IntPtr native__this)
        {
            // Forwards the Java call to DidShowMoreApps on the managed peer.
            GetThis (jnienv, native__this).DidShowMoreApps ();
        }

        // This method will fire when the more app camp is about to be shown.
        [Register ("didShowMoreApps", "()V", "GetDidShowMoreAppsHandler")]
        public virtual void DidShowMoreApps ()
        {
            if (id_didShowMoreApps == IntPtr.Zero)
                id_didShowMoreApps = JNIEnv.GetMethodID (class_ref, "didShowMoreApps", "()V");
            // Calls through InvokeVoid with no arguments.
            InvokeVoid (id_didShowMoreApps);
        }



        /// <summary>
        /// Delegate and method ID for shouldDisplayInterstitial, whose result Java reads as a
        /// boolean.
        /// </summary>
        static Delegate cb_shouldDisplayInterstitial_Ljava_lang_String_;
        static IntPtr id_shouldDisplayInterstitial_Ljava_lang_String_;

        static Delegate GetShouldDisplayInterstitial_Ljava_lang_String_Handler ()
        {
            // Func<IntPtr, IntPtr, IntPtr, bool> fits (Ljava/lang/String;)Z: the last type
            // argument carries the Java boolean back.
            if (cb_shouldDisplayInterstitial_Ljava_lang_String_ == null)
                cb_shouldDisplayInterstitial_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, bool> (n_ShouldDisplayInterstitial_Ljava_lang_String_));
            return cb_shouldDisplayInterstitial_Ljava_lang_String_;
        }

        static bool n_ShouldDisplayInterstitial_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            // The managed override's return value becomes the Java method's result. For example,
            // an override returning false for "Home" makes Java receive false.
            return GetThis (jnienv, native__this).ShouldDisplayInterstitial (GetArgument (native_p0));
        }

        // Returns false to prevent an interstitial with the given location from showing immediately in certain instances.
        // @param location The location for the interstitial view.
        [Register ("shouldDisplayInterstitial", "(Ljava/lang/String;)Z", "GetShouldDisplayInterstitial_Ljava_lang_String_Handler")]
        public virtual bool ShouldDisplayInterstitial (global::System.String p0)
        {
            if (id_shouldDisplayInterstitial_Ljava_lang_String_ == IntPtr.Zero)
                id_shouldDisplayInterstitial_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "shouldDisplayInterstitial", "(Ljava/lang/String;)Z");
            IntPtr native_p0 = JNIEnv.NewString (p0);
            // The result is saved before the string is freed, so the method returns only after the
            // local reference is gone.
            bool result = InvokeBoolean (id_shouldDisplayInterstitial_Ljava_lang_String_, new JValue (native_p0));
            JNIEnv.DeleteLocalRef (native_p0);
            return result;
        }



        /// <summary>
        /// Delegate and method ID for the argument-free shouldDisplayLoadingViewForMoreApps query.
        /// </summary>
        static Delegate cb_shouldDisplayLoadingViewForMoreApps;
        static IntPtr id_shouldDisplayLoadingViewForMoreApps;

        static Delegate GetShouldDisplayLoadingViewForMoreAppsHandler ()
        {
            // Func<IntPtr, IntPtr, bool> fits the ()Z signature.
            if (cb_shouldDisplayLoadingViewForMoreApps == null)
                cb_shouldDisplayLoadingViewForMoreApps = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, bool> (n_ShouldDisplayLoadingViewForMoreApps));
            return cb_shouldDisplayLoadingViewForMoreApps;
        }

        static bool n_ShouldDisplayLoadingViewForMoreApps (IntPtr jnienv, IntPtr native__this)
        {
            // The boolean from the managed override is passed straight back to Java.
            return GetThis (jnienv, native__this).ShouldDisplayLoadingViewForMoreApps ();
        }

        // Returns false to prevent the more app chart from showing a loading view.
        [Register ("shouldDisplayLoadingViewForMoreApps", "()Z", "GetShouldDisplayLoadingViewForMoreAppsHandler")]
        public virtual bool ShouldDisplayLoadingViewForMoreApps ()
        {
            if (id_shouldDisplayLoadingViewForMoreApps == IntPtr.Zero)
                id_shouldDisplayLoadingViewForMoreApps = JNIEnv.GetMethodID (class_ref, "shouldDisplayLoadingViewForMoreApps", "()Z");
            // With no arguments there is nothing to free, so the InvokeBoolean result is returned
            // directly.
            return InvokeBoolean (id_shouldDisplayLoadingViewForMoreApps);
        }



        /// <summary>
        /// Delegate and method ID for the argument-free shouldDisplayMoreApps query.
        /// </summary>
        static Delegate cb_shouldDisplayMoreApps;
        static IntPtr id_shouldDisplayMoreApps;

        static Delegate GetShouldDisplayMoreAppsHandler ()
        {
            if (cb_shouldDisplayMoreApps == null)
                cb_shouldDisplayMoreApps = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, bool> (n_ShouldDisplayMoreApps));
            return cb_shouldDisplayMoreApps;
        }

        static bool n_ShouldDisplayMoreApps (IntPtr jnienv, IntPtr native__this)
        {
            // Returns the managed override's answer to Java.
            return GetThis (jnienv, native__this).ShouldDisplayMoreApps ();
        }

        // Returns false to prevent more app campaign from showing immediately in certain instances.
        [Register ("shouldDisplayMoreApps", "()Z", "GetShouldDisplayMoreAppsHandler")]
        public virtual bool ShouldDisplayMoreApps ()
        {
            if (id_shouldDisplayMoreApps == IntPtr.Zero)
                id_shouldDisplayMoreApps = JNIEnv.GetMethodID (class_ref, "shouldDisplayMoreApps", "()Z");
            // For a subclass instance this returns the Java class's own answer, not the
            // override's.
            return InvokeBoolean (id_shouldDisplayMoreApps);
        }



        /// <summary>
        /// Delegate and method ID for shouldRequestInterstitial, which takes a location string and
        /// returns a boolean.
        /// </summary>
        static Delegate cb_shouldRequestInterstitial_Ljava_lang_String_;
        static IntPtr id_shouldRequestInterstitial_Ljava_lang_String_;

        static Delegate GetShouldRequestInterstitial_Ljava_lang_String_Handler ()
        {
            if (cb_shouldRequestInterstitial_Ljava_lang_String_ == null)
                cb_shouldRequestInterstitial_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, bool> (n_ShouldRequestInterstitial_Ljava_lang_String_));
            return cb_shouldRequestInterstitial_Ljava_lang_String_;
        }

        static bool n_ShouldRequestInterstitial_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            // The location string is converted, and the override's boolean answer goes back to
            // Java.
            return GetThis (jnienv, native__this).ShouldRequestInterstitial (GetArgument (native_p0));
        }

        // Returns false to prevent an interstitial with the given location from being requested.
        // @param location The location for the interstitial view.
        [Register ("shouldRequestInterstitial", "(Ljava/lang/String;)Z", "GetShouldRequestInterstitial_Ljava_lang_String_Handler")]
        public virtual bool ShouldRequestInterstitial (global::System.String p0)
        {
            if (id_shouldRequestInterstitial_Ljava_lang_String_ == IntPtr.Zero)
                id_shouldRequestInterstitial_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "shouldRequestInterstitial", "(Ljava/lang/String;)Z");
            IntPtr native_p0 = JNIEnv.NewString (p0);
            // The answer is held in result while the string reference is deleted.
            bool result = InvokeBoolean (id_shouldRequestInterstitial_Ljava_lang_String_, new JValue (native_p0));
            JNIEnv.DeleteLocalRef (native_p0);
            return result;
        }



        /// <summary>
        /// Delegate and method ID for the argument-free shouldRequestInterstitialsInFirstSession
        /// query.
        /// </summary>
        static Delegate cb_shouldRequestInterstitialsInFirstSession;
        static IntPtr id_shouldRequestInterstitialsInFirstSession;

        static Delegate GetShouldRequestInterstitialsInFirstSessionHandler ()
        {
            if (cb_shouldRequestInterstitialsInFirstSession == null)
                cb_shouldRequestInterstitialsInFirstSession = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, bool> (n_ShouldRequestInterstitialsInFirstSession));
            return cb_shouldRequestInterstitialsInFirstSession;
        }

        static bool n_ShouldRequestInterstitialsInFirstSession (IntPtr jnienv, IntPtr native__this)
        {
            // Returns the managed override's answer to Java.
            return GetThis (jnienv, native__this).ShouldRequestInterstitialsInFirstSession ();
        }

        // Return true to be able to request the cache for a campaign during the first user session.
        // You need to use the {@link Chartboost#cacheInterstitial(String)} method when needed.
        [Register ("shouldRequestInterstitialsInFirstSession", "()Z", "GetShouldRequestInterstitialsInFirstSessionHandler")]
        public virtual bool ShouldRequestInterstitialsInFirstSession ()
        {
            if (id_shouldRequestInterstitialsInFirstSession == IntPtr.Zero)
                id_shouldRequestInterstitialsInFirstSession = JNIEnv.GetMethodID (class_ref, "shouldRequestInterstitialsInFirstSession", "()Z");
            // Dispatches through InvokeBoolean like the other boolean queries.
            return InvokeBoolean (id_shouldRequestInterstitialsInFirstSession);
        }



        /// <summary>
        /// Delegate and method ID for the argument-free shouldRequestMoreApps query, the last
        /// binding pair in the class.
        /// </summary>
        static Delegate cb_shouldRequestMoreApps;
        static IntPtr id_shouldRequestMoreApps;

        static Delegate GetShouldRequestMoreAppsHandler ()
        {
            if (cb_shouldRequestMoreApps == null)
                cb_shouldRequestMoreApps = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, bool> (n_ShouldRequestMoreApps));
            return cb_shouldRequestMoreApps;
        }

        static bool n_ShouldRequestMoreApps (IntPtr jnienv, IntPtr native__this)
        {
            // The managed override decides the boolean Java receives.
            return GetThis (jnienv, native__this).ShouldRequestMoreApps ();
        }

        // Returns false to prevent the app page from being requested.
        [Register ("shouldRequestMoreApps", "()Z", "GetShouldRequestMoreAppsHandler")]
        public virtual bool ShouldRequestMoreApps ()
        {
            if (id_shouldRequestMoreApps == IntPtr.Zero)
                id_shouldRequestMoreApps = JNIEnv.GetMethodID (class_ref, "shouldRequestMoreApps", "()Z");
            // Resolved and cached on first use like every other method ID in the class.
            return InvokeBoolean (id_shouldRequestMoreApps);
        }
    }

}
