/*
 * Exposes the Android resource IDs of the com.google.ads.conversiontracking package to managed
 * code as integer constants, grouped by resource type into nested classes that each bind to the
 * matching inner Java class of R. Every class in the file follows the same binding pattern: a
 * static handle field, filled on first use, backs class_ref, which ThresholdClass returns and the
 * public constructor uses to create a Java peer. The plain IDs are C# constants and never touch
 * JNI at runtime. Only Styleable reaches across JNI after startup, reading and writing static
 * int-array fields of R$styleable on each property access, while its index constants give
 * positions inside those arrays.
 */
using System;
using Android.Runtime;

namespace Com.Google.Ads.Conversiontracking
{
	/// <summary>
	/// <para>Wrapper class for accessing the resource identifiers which will be included 
	/// within an Android application package (.apk) file.</para>
	/// <para>This class contains a sub-class for each valid resource type and within each 
	/// sub-class is an identifier field/constant for each resource within the project.</para>
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/google/ads/conversiontracking/R", DoNotGenerateAcw=true)]
	public sealed class ResourceIdentifiers : global::Java.Lang.Object
	{
		/// <summary>
		/// Holds the JNI class reference for R once class_ref has resolved it. It starts as
		/// IntPtr.Zero, and JNIEnv.FindClass writes the found reference into it through the ref
		/// argument, so later reads of class_ref return the stored handle instead of searching
		/// again.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Single entry point to the R class handle: ThresholdClass and the constructor both read
		/// this property rather than java_class_handle. On the first access it triggers the lookup;
		/// afterwards it returns the handle FindClass stored in java_class_handle.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				// The class name uses JNI form, with slashes between package parts; the nested
				// classes below add a $ and the inner name, as in R$attr.
				return JNIEnv.FindClass ("com/google/ads/conversiontracking/R", ref java_class_handle);
			}
		}

		/// <summary>
		/// Reports R as the Java class that stands behind this managed type, for use by the
		/// Java.Lang.Object base class. Each nested class overrides it with its own class_ref so
		/// the answer always matches the inner Java class it binds.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Pairs with ThresholdClass by naming the managed type that class corresponds to. If
		/// either override is changed without the other, the two would describe different classes.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (ResourceIdentifiers); }
		}

		/// <summary>
		/// Wraps a Java object that already exists instead of creating one. transfer decides
		/// ownership of javaReference: TransferLocalRef hands the reference to this wrapper,
		/// DoNotTransfer leaves it with the caller.
		/// </summary>
		internal ResourceIdentifiers (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// JNI method ID of R's no-argument constructor. It stays IntPtr.Zero until the public
		/// constructor first needs it, then keeps the looked-up value for every later construction.
		/// </summary>
		static IntPtr id_ctor;
		/// <summary>
		/// "()V" is the JNI signature of a method that takes no arguments and returns void, which
		/// is how a no-argument Java constructor is described.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
		public ResourceIdentifiers () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call above passes IntPtr.Zero, so normally Handle is still zero here and
			// construction continues. If a Java peer is already attached, it is kept and no second
			// Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			if (GetType () != typeof (ResourceIdentifiers)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			// The constructor's method ID is looked up against class_ref only while id_ctor is
			// still zero; reading class_ref here also resolves the R class handle if nothing has
			// done so yet.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			// StartCreateInstance allocates the Java object and returns a local reference to it.
			// Passing TransferLocalRef makes this wrapper the owner of that reference as its
			// Handle. SetHandle has to come first, because FinishCreateInstance on the next step
			// reads Handle.
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			// Runs the constructor named by id_ctor on the object just allocated, completing the
			// Java peer. Allocation and the constructor call are separate steps, with Handle set
			// between them.
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		/// <summary>
		/// Attribute IDs. Each value follows the 0xPPTTEEEE layout of Android resource IDs: package
		/// byte, type byte, then a 16-bit entry. AdSize = 2130771968 = 0x7F010000, that is
		/// 0x7F000000 (2130706432) plus type 0x01 shifted left 16 bits (65536), entry 0. The
		/// constants are listed by Java name, not by value, so AllowShortcuts (entry 0x16 = 22,
		/// value 2130771990) sits between AdUnitId (entry 2) and CameraBearing (entry 0x1A). Being
		/// const, every value is copied into calling code at compile time; nothing here reads it
		/// back from R$attr.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("com/google/ads/conversiontracking/R$attr", DoNotGenerateAcw=true)]
		public sealed class Attr : global::Java.Lang.Object
		{

			// aapt resource value: 0x7f010000
			[global::Android.Runtime.RegisterAttribute ("adSize")]
			public const int AdSize = 2130771968;

			// aapt resource value: 0x7f010001
			[global::Android.Runtime.RegisterAttribute ("adSizes")]
			public const int AdSizes = 2130771969;

			// aapt resource value: 0x7f010002
			[global::Android.Runtime.RegisterAttribute ("adUnitId")]
			public const int AdUnitId = 2130771970;

			// aapt resource value: 0x7f010016
			[global::Android.Runtime.RegisterAttribute ("allowShortcuts")]
			public const int AllowShortcuts = 2130771990;

			// aapt resource value: 0x7f01001a
			[global::Android.Runtime.RegisterAttribute ("cameraBearing")]
			public const int CameraBearing = 2130771994;

			// aapt resource value: 0x7f01001b
			[global::Android.Runtime.RegisterAttribute ("cameraTargetLat")]
			public const int CameraTargetLat = 2130771995;

			// aapt resource value: 0x7f01001c
			[global::Android.Runtime.RegisterAttribute ("cameraTargetLng")]
			public const int CameraTargetLng = 2130771996;

			// aapt resource value: 0x7f01001d
			[global::Android.Runtime.RegisterAttribute ("cameraTilt")]
			public const int CameraTilt = 2130771997;

			// aapt resource value: 0x7f01001e
			[global::Android.Runtime.RegisterAttribute ("cameraZoom")]
			public const int CameraZoom = 2130771998;

			// aapt resource value: 0x7f010005
			[global::Android.Runtime.RegisterAttribute ("contentProviderUri")]
			public const int ContentProviderUri = 2130771973;

			// aapt resource value: 0x7f010003
			[global::Android.Runtime.RegisterAttribute ("corpusId")]
			public const int CorpusId = 2130771971;

			// aapt resource value: 0x7f010004
			[global::Android.Runtime.RegisterAttribute ("corpusVersion")]
			public const int CorpusVersion = 2130771972;

			// aapt resource value: 0x7f010013
			[global::Android.Runtime.RegisterAttribute ("defaultIntentAction")]
			public const int DefaultIntentAction = 2130771987;

			// aapt resource value: 0x7f010015
			[global::Android.Runtime.RegisterAttribute ("defaultIntentActivity")]
			public const int DefaultIntentActivity = 2130771989;

			// aapt resource value: 0x7f010014
			[global::Android.Runtime.RegisterAttribute ("defaultIntentData")]
			public const int DefaultIntentData = 2130771988;

			// aapt resource value: 0x7f01000d
			[global::Android.Runtime.RegisterAttribute ("featureType")]
			public const int FeatureType = 2130771981;

			// aapt resource value: 0x7f01000b
			[global::Android.Runtime.RegisterAttribute ("indexPrefixes")]
			public const int IndexPrefixes = 2130771979;

			// aapt resource value: 0x7f010019
			[global::Android.Runtime.RegisterAttribute ("mapType")]
			public const int MapType = 2130771993;

			// aapt resource value: 0x7f010009
			[global::Android.Runtime.RegisterAttribute ("noIndex")]
			public const int NoIndex = 2130771977;

			// aapt resource value: 0x7f01000e
			[global::Android.Runtime.RegisterAttribute ("paramName")]
			public const int ParamName = 2130771982;

			// aapt resource value: 0x7f01000f
			[global::Android.Runtime.RegisterAttribute ("paramValue")]
			public const int ParamValue = 2130771983;

			// aapt resource value: 0x7f010010
			[global::Android.Runtime.RegisterAttribute ("searchEnabled")]
			public const int SearchEnabled = 2130771984;

			// aapt resource value: 0x7f010011
			[global::Android.Runtime.RegisterAttribute ("searchLabel")]
			public const int SearchLabel = 2130771985;

			// aapt resource value: 0x7f010018
			[global::Android.Runtime.RegisterAttribute ("sectionContent")]
			public const int SectionContent = 2130771992;

			// aapt resource value: 0x7f010008
			[global::Android.Runtime.RegisterAttribute ("sectionFormat")]
			public const int SectionFormat = 2130771976;

			// aapt resource value: 0x7f010007
			[global::Android.Runtime.RegisterAttribute ("sectionId")]
			public const int SectionId = 2130771975;

			// aapt resource value: 0x7f010017
			[global::Android.Runtime.RegisterAttribute ("sectionType")]
			public const int SectionType = 2130771991;

			// aapt resource value: 0x7f01000a
			[global::Android.Runtime.RegisterAttribute ("sectionWeight")]
			public const int SectionWeight = 2130771978;

			// aapt resource value: 0x7f010012
			[global::Android.Runtime.RegisterAttribute ("settingsDescription")]
			public const int SettingsDescription = 2130771986;

			// aapt resource value: 0x7f01000c
			[global::Android.Runtime.RegisterAttribute ("subsectionSeparator")]
			public const int SubsectionSeparator = 2130771980;

			// aapt resource value: 0x7f010006
			[global::Android.Runtime.RegisterAttribute ("trimmable")]
			public const int Trimmable = 2130771974;

			// aapt resource value: 0x7f01001f
			[global::Android.Runtime.RegisterAttribute ("uiCompass")]
			public const int UiCompass = 2130771999;

			// aapt resource value: 0x7f010020
			[global::Android.Runtime.RegisterAttribute ("uiRotateGestures")]
			public const int UiRotateGestures = 2130772000;

			// aapt resource value: 0x7f010021
			[global::Android.Runtime.RegisterAttribute ("uiScrollGestures")]
			public const int UiScrollGestures = 2130772001;

			// aapt resource value: 0x7f010022
			[global::Android.Runtime.RegisterAttribute ("uiTiltGestures")]
			public const int UiTiltGestures = 2130772002;

			// aapt resource value: 0x7f010023
			[global::Android.Runtime.RegisterAttribute ("uiZoomControls")]
			public const int UiZoomControls = 2130772003;

			// aapt resource value: 0x7f010024
			[global::Android.Runtime.RegisterAttribute ("uiZoomGestures")]
			public const int UiZoomGestures = 2130772004;

			// aapt resource value: 0x7f010025
			[global::Android.Runtime.RegisterAttribute ("useViewLifecycle")]
			public const int UseViewLifecycle = 2130772005;

			// aapt resource value: 0x7f010026
			[global::Android.Runtime.RegisterAttribute ("zOrderOnTop")]
			public const int ZOrderOnTop = 2130772006;
			/// <summary>
			/// The new modifier hides the outer R field so R$attr gets its own cached reference.
			/// Sharing the outer field would not work: once it held R's handle, FindClass would
			/// hand back that same R handle here instead of looking up R$attr.
			/// </summary>
			internal static new IntPtr java_class_handle;
			/// <summary>
			/// Resolves R$attr, attr being the inner class of R; class_ref is redeclared with new
			/// for the same reason as java_class_handle above.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/google/ads/conversiontracking/R$attr", ref java_class_handle);
				}
			}

			/// <summary>
			/// Reports R$attr, not R, as the Java class behind Attr, through the hiding class_ref
			/// above.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Names ResourceIdentifiers.Attr so it matches the R$attr answer of ThresholdClass.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (ResourceIdentifiers.Attr); }
			}

			/// <summary>
			/// Wraps an existing R$attr object reference; transfer sets who owns it, and no Java
			/// object is created.
			/// </summary>
			internal Attr (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Attr keeps its own id_ctor because a JNI method ID belongs to one class; the
			/// constructor ID cached for R cannot be used to construct R$attr.
			/// </summary>
			static IntPtr id_ctor;
			[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
			public Attr () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// As in the outer constructor, an already attached peer is left in place and
				// nothing more is created.
				if (Handle != IntPtr.Zero)
					return;

				if (GetType () != typeof (Attr)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// This lookup goes through Attr's own class_ref, so the method ID is taken from
				// R$attr rather than from the outer R.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// The local reference from StartCreateInstance becomes the Handle of this Attr
				// before the Java constructor runs.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				// Finishes the R$attr instance with the constructor ID cached in this class's
				// id_ctor.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			}

		}

		/// <summary>
		/// Color IDs, type byte 0x03. The first entry works out as 0x7F000000 + 0x03 × 65536 =
		/// 2130706432 + 196608 = 2130903040, which is CommonSigninBtnDarkTextDefault. The twelve
		/// constants use entries 0x00 to 0x0B, each value being 2130903040 plus its entry;
		/// CommonSigninBtnTextLight, entry 0x0B = 11, is 2130903051. Listing is by Java name, so
		/// the values here do not rise in order.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("com/google/ads/conversiontracking/R$color", DoNotGenerateAcw=true)]
		public sealed class Color : global::Java.Lang.Object
		{

			// aapt resource value: 0x7f030009
			[global::Android.Runtime.RegisterAttribute ("common_action_bar_splitter")]
			public const int CommonActionBarSplitter = 2130903049;

			// aapt resource value: 0x7f030000
			[global::Android.Runtime.RegisterAttribute ("common_signin_btn_dark_text_default")]
			public const int CommonSigninBtnDarkTextDefault = 2130903040;

			// aapt resource value: 0x7f030002
			[global::Android.Runtime.RegisterAttribute ("common_signin_btn_dark_text_disabled")]
			public const int CommonSigninBtnDarkTextDisabled = 2130903042;

			// aapt resource value: 0x7f030003
			[global::Android.Runtime.RegisterAttribute ("common_signin_btn_dark_text_focused")]
			public const int CommonSigninBtnDarkTextFocused = 2130903043;

			// aapt resource value: 0x7f030001
			[global::Android.Runtime.RegisterAttribute ("common_signin_btn_dark_text_pressed")]
			public const int CommonSigninBtnDarkTextPressed = 2130903041;

			// aapt resource value: 0x7f030008
			[global::Android.Runtime.RegisterAttribute ("common_signin_btn_default_background")]
			public const int CommonSigninBtnDefaultBackground = 2130903048;

			// aapt resource value: 0x7f030004
			[global::Android.Runtime.RegisterAttribute ("common_signin_btn_light_text_default")]
			public const int CommonSigninBtnLightTextDefault = 2130903044;

			// aapt resource value: 0x7f030006
			[global::Android.Runtime.RegisterAttribute ("common_signin_btn_light_text_disabled")]
			public const int CommonSigninBtnLightTextDisabled = 2130903046;

			// aapt resource value: 0x7f030007
			[global::Android.Runtime.RegisterAttribute ("common_signin_btn_light_text_focused")]
			public const int CommonSigninBtnLightTextFocused = 2130903047;

			// aapt resource value: 0x7f030005
			[global::Android.Runtime.RegisterAttribute ("common_signin_btn_light_text_pressed")]
			public const int CommonSigninBtnLightTextPressed = 2130903045;

			// aapt resource value: 0x7f03000a
			[global::Android.Runtime.RegisterAttribute ("common_signin_btn_text_dark")]
			public const int CommonSigninBtnTextDark = 2130903050;

			// aapt resource value: 0x7f03000b
			[global::Android.Runtime.RegisterAttribute ("common_signin_btn_text_light")]
			public const int CommonSigninBtnTextLight = 2130903051;
			/// <summary>
			/// Own cached R$color handle, hiding the outer one so R's handle is never returned for
			/// R$color.
			/// </summary>
			internal static new IntPtr java_class_handle;
			/// <summary>
			/// Resolves R$color on first access and returns the stored handle afterwards.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/google/ads/conversiontracking/R$color", ref java_class_handle);
				}
			}

			/// <summary>
			/// Reports R$color as the Java class behind Color; ThresholdType below names the
			/// matching managed type.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ResourceIdentifiers.Color); }
			}

			/// <summary>
			/// Wraps an existing R$color reference under the ownership rule given by transfer.
			/// </summary>
			internal Color (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Method ID of R$color's no-argument constructor, kept separately from those of R and
			/// the other inner classes.
			/// </summary>
			static IntPtr id_ctor;
			[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
			public Color () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				if (GetType () != typeof (Color)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// Only the first construction of a Color performs this lookup; later ones reuse
				// id_ctor.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// Takes ownership of the new R$color local reference as this wrapper's Handle.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				// Calls R$color's constructor on the allocated object to finish the peer.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			}

		}

		/// <summary>
		/// Drawable IDs, type byte 0x02, starting at 0x7F020000 = 2130706432 + 131072 = 2130837504
		/// for CommonSigninBtnIconDark. The 28 entries run without gaps from 0x00 to 0x1B, and here
		/// name order and value order agree, so each constant is 2130837504 plus its position:
		/// IcPlusoneTallOffClient, the last at entry 27, is 2130837531.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("com/google/ads/conversiontracking/R$drawable", DoNotGenerateAcw=true)]
		public sealed class Drawable : global::Java.Lang.Object
		{

			// aapt resource value: 0x7f020000
			[global::Android.Runtime.RegisterAttribute ("common_signin_btn_icon_dark")]
			public const int CommonSigninBtnIconDark = 2130837504;

			// aapt resource value: 0x7f020001
			[global::Android.Runtime.RegisterAttribute ("common_signin_btn_icon_disabled_dark")]
			public const int CommonSigninBtnIconDisabledDark = 2130837505;

			// aapt resource value: 0x7f020002
			[global::Android.Runtime.RegisterAttribute ("common_signin_btn_icon_disabled_focus_dark")]
			public const int CommonSigninBtnIconDisabledFocusDark = 2130837506;

			// aapt resource value: 0x7f020003
			[global::Android.Runtime.RegisterAttribute ("common_signin_btn_icon_disabled_focus_light")]
			public const int CommonSigninBtnIconDisabledFocusLight = 2130837507;

			// aapt resource value: 0x7f020004
			[global::Android.Runtime.RegisterAttribute ("common_signin_btn_icon_disabled_light")]
			public const int CommonSigninBtnIconDisabledLight = 2130837508;

			// aapt resource value: 0x7f020005
			[global::Android.Runtime.RegisterAttribute ("common_signin_btn_icon_focus_dark")]
			public const int CommonSigninBtnIconFocusDark = 2130837509;

			// aapt resource value: 0x7f020006
			[global::Android.Runtime.RegisterAttribute ("common_signin_btn_icon_focus_light")]
			public const int CommonSigninBtnIconFocusLight = 2130837510;

			// aapt resource value: 0x7f020007
			[global::Android.Runtime.RegisterAttribute ("common_signin_btn_icon_light")]
			public const int CommonSigninBtnIconLight = 2130837511;

			// aapt resource value: 0x7f020008
			[global::Android.Runtime.RegisterAttribute ("common_signin_btn_icon_normal_dark")]
			public const int CommonSigninBtnIconNormalDark = 2130837512;

			// aapt resource value: 0x7f020009
			[global::Android.Runtime.RegisterAttribute ("common_signin_btn_icon_normal_light")]
			public const int CommonSigninBtnIconNormalLight = 2130837513;

			// aapt resource value: 0x7f02000a
			[global::Android.Runtime.RegisterAttribute ("common_signin_btn_icon_pressed_dark")]
			public const int CommonSigninBtnIconPressedDark = 2130837514;

			// aapt resource value: 0x7f02000b
			[global::Android.Runtime.RegisterAttribute ("common_signin_btn_icon_pressed_light")]
			public const int CommonSigninBtnIconPressedLight = 2130837515;

			// aapt resource value: 0x7f02000c
			[global::Android.Runtime.RegisterAttribute ("common_signin_btn_text_dark")]
			public const int CommonSigninBtnTextDark = 2130837516;

			// aapt resource value: 0x7f02000d
			[global::Android.Runtime.RegisterAttribute ("common_signin_btn_text_disabled_dark")]
			public const int CommonSigninBtnTextDisabledDark = 2130837517;

			// aapt resource value: 0x7f02000e
			[global::Android.Runtime.RegisterAttribute ("common_signin_btn_text_disabled_focus_dark")]
			public const int CommonSigninBtnTextDisabledFocusDark = 2130837518;

			// aapt resource value: 0x7f02000f
			[global::Android.Runtime.RegisterAttribute ("common_signin_btn_text_disabled_focus_light")]
			public const int CommonSigninBtnTextDisabledFocusLight = 2130837519;

			// aapt resource value: 0x7f020010
			[global::Android.Runtime.RegisterAttribute ("common_signin_btn_text_disabled_light")]
			public const int CommonSigninBtnTextDisabledLight = 2130837520;

			// aapt resource value: 0x7f020011
			[global::Android.Runtime.RegisterAttribute ("common_signin_btn_text_focus_dark")]
			public const int CommonSigninBtnTextFocusDark = 2130837521;

			// aapt resource value: 0x7f020012
			[global::Android.Runtime.RegisterAttribute ("common_signin_btn_text_focus_light")]
			public const int CommonSigninBtnTextFocusLight = 2130837522;

			// aapt resource value: 0x7f020013
			[global::Android.Runtime.RegisterAttribute ("common_signin_btn_text_light")]
			public const int CommonSigninBtnTextLight = 2130837523;

			// aapt resource value: 0x7f020014
			[global::Android.Runtime.RegisterAttribute ("common_signin_btn_text_normal_dark")]
			public const int CommonSigninBtnTextNormalDark = 2130837524;

			// aapt resource value: 0x7f020015
			[global::Android.Runtime.RegisterAttribute ("common_signin_btn_text_normal_light")]
			public const int CommonSigninBtnTextNormalLight = 2130837525;

			// aapt resource value: 0x7f020016
			[global::Android.Runtime.RegisterAttribute ("common_signin_btn_text_pressed_dark")]
			public const int CommonSigninBtnTextPressedDark = 2130837526;

			// aapt resource value: 0x7f020017
			[global::Android.Runtime.RegisterAttribute ("common_signin_btn_text_pressed_light")]
			public const int CommonSigninBtnTextPressedLight = 2130837527;

			// aapt resource value: 0x7f020018
			[global::Android.Runtime.RegisterAttribute ("ic_plusone_medium_off_client")]
			public const int IcPlusoneMediumOffClient = 2130837528;

			// aapt resource value: 0x7f020019
			[global::Android.Runtime.RegisterAttribute ("ic_plusone_small_off_client")]
			public const int IcPlusoneSmallOffClient = 2130837529;

			// aapt resource value: 0x7f02001a
			[global::Android.Runtime.RegisterAttribute ("ic_plusone_standard_off_client")]
			public const int IcPlusoneStandardOffClient = 2130837530;

			// aapt resource value: 0x7f02001b
			[global::Android.Runtime.RegisterAttribute ("ic_plusone_tall_off_client")]
			public const int IcPlusoneTallOffClient = 2130837531;
			/// <summary>
			/// Cached R$drawable class reference, hidden from the outer field for the same reason
			/// as in the other inner classes.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					// Looks up R$drawable the first time and returns the stored handle after that.
					return JNIEnv.FindClass ("com/google/ads/conversiontracking/R$drawable", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ResourceIdentifiers.Drawable); }
			}

			/// <summary>
			/// Wraps an existing R$drawable reference; no constructor runs.
			/// </summary>
			internal Drawable (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Constructor method ID for R$drawable, zero until the first public construction.
			/// </summary>
			static IntPtr id_ctor;
			[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
			public Drawable () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				if (GetType () != typeof (Drawable)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// The method ID is taken from R$drawable's class_ref, so it is valid only for this
				// class.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				// Runs R$drawable's no-argument constructor on the object whose local reference
				// became Handle just above.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			}

		}

		/// <summary>
		/// ID resources, type byte 0x04. Plain, entry 0, is 0x7F040000 = 2130706432 + 262144 =
		/// 2130968576, and each other constant adds its entry to that: Hybrid at entry 0x13 = 19 is
		/// 2130968595. The 20 entries cover 0x00 to 0x13, listed by Java name, so for example
		/// Rfc822 (entry 2) comes after Plain (entry 0) but Html (entry 1) comes well before both.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("com/google/ads/conversiontracking/R$id", DoNotGenerateAcw=true)]
		public sealed class Id : global::Java.Lang.Object
		{

			// aapt resource value: 0x7f040004
			[global::Android.Runtime.RegisterAttribute ("demote_common_words")]
			public const int DemoteCommonWords = 2130968580;

			// aapt resource value: 0x7f040005
			[global::Android.Runtime.RegisterAttribute ("demote_rfc822_hostnames")]
			public const int DemoteRfc822Hostnames = 2130968581;

			// aapt resource value: 0x7f040001
			[global::Android.Runtime.RegisterAttribute ("html")]
			public const int Html = 2130968577;

			// aapt resource value: 0x7f040013
			[global::Android.Runtime.RegisterAttribute ("hybrid")]
			public const int Hybrid = 2130968595;

			// aapt resource value: 0x7f040008
			[global::Android.Runtime.RegisterAttribute ("icon_uri")]
			public const int IconUri = 2130968584;

			// aapt resource value: 0x7f040009
			[global::Android.Runtime.RegisterAttribute ("intent_action")]
			public const int IntentAction = 2130968585;

			// aapt resource value: 0x7f04000e
			[global::Android.Runtime.RegisterAttribute ("intent_activity")]
			public const int IntentActivity = 2130968590;

			// aapt resource value: 0x7f04000a
			[global::Android.Runtime.RegisterAttribute ("intent_data")]
			public const int IntentData = 2130968586;

			// aapt resource value: 0x7f04000b
			[global::Android.Runtime.RegisterAttribute ("intent_data_id")]
			public const int IntentDataId = 2130968587;

			// aapt resource value: 0x7f04000c
			[global::Android.Runtime.RegisterAttribute ("intent_extra_data")]
			public const int IntentExtraData = 2130968588;

			// aapt resource value: 0x7f04000d
			[global::Android.Runtime.RegisterAttribute ("large_icon_uri")]
			public const int LargeIconUri = 2130968589;

			// aapt resource value: 0x7f040003
			[global::Android.Runtime.RegisterAttribute ("match_global_nicknames")]
			public const int MatchGlobalNicknames = 2130968579;

			// aapt resource value: 0x7f04000f
			[global::Android.Runtime.RegisterAttribute ("none")]
			public const int None = 2130968591;

			// aapt resource value: 0x7f040010
			[global::Android.Runtime.RegisterAttribute ("normal")]
			public const int Normal = 2130968592;

			// aapt resource value: 0x7f040000
			[global::Android.Runtime.RegisterAttribute ("plain")]
			public const int Plain = 2130968576;

			// aapt resource value: 0x7f040002
			[global::Android.Runtime.RegisterAttribute ("rfc822")]
			public const int Rfc822 = 2130968578;

			// aapt resource value: 0x7f040011
			[global::Android.Runtime.RegisterAttribute ("satellite")]
			public const int Satellite = 2130968593;

			// aapt resource value: 0x7f040012
			[global::Android.Runtime.RegisterAttribute ("terrain")]
			public const int Terrain = 2130968594;

			// aapt resource value: 0x7f040006
			[global::Android.Runtime.RegisterAttribute ("text1")]
			public const int Text1 = 2130968582;

			// aapt resource value: 0x7f040007
			[global::Android.Runtime.RegisterAttribute ("text2")]
			public const int Text2 = 2130968583;
			/// <summary>
			/// R$id keeps a separate cached class handle so lookups for it never return the handle
			/// of R or a sibling class.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					// Resolves R$id through FindClass, which fills java_class_handle on first use.
					return JNIEnv.FindClass ("com/google/ads/conversiontracking/R$id", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ResourceIdentifiers.Id); }
			}

			/// <summary>
			/// Wraps an existing R$id object reference, ownership given by transfer.
			/// </summary>
			internal Id (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Cached constructor method ID for R$id; zero means not yet looked up.
			/// </summary>
			static IntPtr id_ctor;
			[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
			public Id () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				if (GetType () != typeof (Id)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// Lookup against R$id happens once; after that every Id construction reuses the
				// stored ID.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			}

		}

		/// <summary>
		/// Integer resources, type byte 0x06. The single entry, GooglePlayServicesVersion, is
		/// 0x7F060000 = 2130706432 + 6 × 65536 = 2130706432 + 393216 = 2131099648. The type byte of
		/// a group is not tied to where it appears here: String, further down, uses the lower type
		/// byte 0x05.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("com/google/ads/conversiontracking/R$integer", DoNotGenerateAcw=true)]
		public sealed class Integer : global::Java.Lang.Object
		{

			// aapt resource value: 0x7f060000
			[global::Android.Runtime.RegisterAttribute ("google_play_services_version")]
			public const int GooglePlayServicesVersion = 2131099648;
			/// <summary>
			/// Separate cached handle for R$integer, hiding the outer field.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/google/ads/conversiontracking/R$integer", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ResourceIdentifiers.Integer); }
			}

			/// <summary>
			/// Wraps an existing R$integer reference without calling any Java constructor.
			/// </summary>
			internal Integer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// No-argument constructor ID for R$integer, filled on the first public construction.
			/// </summary>
			static IntPtr id_ctor;
			[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
			public Integer () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				if (GetType () != typeof (Integer)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// Fetches the ()V constructor from R$integer only while id_ctor is still zero.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				// Completes the R$integer peer whose Handle was set from the local reference
				// above.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			}

		}

		/// <summary>
		/// String IDs, type byte 0x05, based at 0x7F050000 = 2130706432 + 327680 = 2131034112,
		/// which is CommonGooglePlayServicesInstallTitle at entry 0. The 27 entries run from 0x00
		/// to 0x1A; LocationClientPoweredByGoogle, entry 0x1A = 26, is 2131034112 + 26 =
		/// 2131034138. Ordering is by Java name, so the auth_client entries (0x14 to 0x19) come
		/// first even though their values are among the highest.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("com/google/ads/conversiontracking/R$string", DoNotGenerateAcw=true)]
		public sealed class String : global::Java.Lang.Object
		{

			// aapt resource value: 0x7f050015
			[global::Android.Runtime.RegisterAttribute ("auth_client_needs_enabling_title")]
			public const int AuthClientNeedsEnablingTitle = 2131034133;

			// aapt resource value: 0x7f050016
			[global::Android.Runtime.RegisterAttribute ("auth_client_needs_installation_title")]
			public const int AuthClientNeedsInstallationTitle = 2131034134;

			// aapt resource value: 0x7f050017
			[global::Android.Runtime.RegisterAttribute ("auth_client_needs_update_title")]
			public const int AuthClientNeedsUpdateTitle = 2131034135;

			// aapt resource value: 0x7f050018
			[global::Android.Runtime.RegisterAttribute ("auth_client_play_services_err_notification_msg")]
			public const int AuthClientPlayServicesErrNotificationMsg = 2131034136;

			// aapt resource value: 0x7f050019
			[global::Android.Runtime.RegisterAttribute ("auth_client_requested_by_msg")]
			public const int AuthClientRequestedByMsg = 2131034137;

			// aapt resource value: 0x7f050014
			[global::Android.Runtime.RegisterAttribute ("auth_client_using_bad_version_title")]
			public const int AuthClientUsingBadVersionTitle = 2131034132;

			// aapt resource value: 0x7f050006
			[global::Android.Runtime.RegisterAttribute ("common_google_play_services_enable_button")]
			public const int CommonGooglePlayServicesEnableButton = 2131034118;

			// aapt resource value: 0x7f050005
			[global::Android.Runtime.RegisterAttribute ("common_google_play_services_enable_text")]
			public const int CommonGooglePlayServicesEnableText = 2131034117;

			// aapt resource value: 0x7f050004
			[global::Android.Runtime.RegisterAttribute ("common_google_play_services_enable_title")]
			public const int CommonGooglePlayServicesEnableTitle = 2131034116;

			// aapt resource value: 0x7f050003
			[global::Android.Runtime.RegisterAttribute ("common_google_play_services_install_button")]
			public const int CommonGooglePlayServicesInstallButton = 2131034115;

			// aapt resource value: 0x7f050001
			[global::Android.Runtime.RegisterAttribute ("common_google_play_services_install_text_phone")]
			public const int CommonGooglePlayServicesInstallTextPhone = 2131034113;

			// aapt resource value: 0x7f050002
			[global::Android.Runtime.RegisterAttribute ("common_google_play_services_install_text_tablet")]
			public const int CommonGooglePlayServicesInstallTextTablet = 2131034114;

			// aapt resource value: 0x7f050000
			[global::Android.Runtime.RegisterAttribute ("common_google_play_services_install_title")]
			public const int CommonGooglePlayServicesInstallTitle = 2131034112;

			// aapt resource value: 0x7f05000c
			[global::Android.Runtime.RegisterAttribute ("common_google_play_services_invalid_account_text")]
			public const int CommonGooglePlayServicesInvalidAccountText = 2131034124;

			// aapt resource value: 0x7f05000b
			[global::Android.Runtime.RegisterAttribute ("common_google_play_services_invalid_account_title")]
			public const int CommonGooglePlayServicesInvalidAccountTitle = 2131034123;

			// aapt resource value: 0x7f05000a
			[global::Android.Runtime.RegisterAttribute ("common_google_play_services_network_error_text")]
			public const int CommonGooglePlayServicesNetworkErrorText = 2131034122;

			// aapt resource value: 0x7f050009
			[global::Android.Runtime.RegisterAttribute ("common_google_play_services_network_error_title")]
			public const int CommonGooglePlayServicesNetworkErrorTitle = 2131034121;

			// aapt resource value: 0x7f05000d
			[global::Android.Runtime.RegisterAttribute ("common_google_play_services_unknown_issue")]
			public const int CommonGooglePlayServicesUnknownIssue = 2131034125;

			// aapt resource value: 0x7f050010
			[global::Android.Runtime.RegisterAttribute ("common_google_play_services_unsupported_date_text")]
			public const int CommonGooglePlayServicesUnsupportedDateText = 2131034128;

			// aapt resource value: 0x7f05000f
			[global::Android.Runtime.RegisterAttribute ("common_google_play_services_unsupported_text")]
			public const int CommonGooglePlayServicesUnsupportedText = 2131034127;

			// aapt resource value: 0x7f05000e
			[global::Android.Runtime.RegisterAttribute ("common_google_play_services_unsupported_title")]
			public const int CommonGooglePlayServicesUnsupportedTitle = 2131034126;

			// aapt resource value: 0x7f050011
			[global::Android.Runtime.RegisterAttribute ("common_google_play_services_update_button")]
			public const int CommonGooglePlayServicesUpdateButton = 2131034129;

			// aapt resource value: 0x7f050008
			[global::Android.Runtime.RegisterAttribute ("common_google_play_services_update_text")]
			public const int CommonGooglePlayServicesUpdateText = 2131034120;

			// aapt resource value: 0x7f050007
			[global::Android.Runtime.RegisterAttribute ("common_google_play_services_update_title")]
			public const int CommonGooglePlayServicesUpdateTitle = 2131034119;

			// aapt resource value: 0x7f050012
			[global::Android.Runtime.RegisterAttribute ("common_signin_button_text")]
			public const int CommonSigninButtonText = 2131034130;

			// aapt resource value: 0x7f050013
			[global::Android.Runtime.RegisterAttribute ("common_signin_button_text_long")]
			public const int CommonSigninButtonTextLong = 2131034131;

			// aapt resource value: 0x7f05001a
			[global::Android.Runtime.RegisterAttribute ("location_client_powered_by_google")]
			public const int LocationClientPoweredByGoogle = 2131034138;
			/// <summary>
			/// R$string's own cached class handle, hiding the outer field so the R handle is not
			/// reused for this class.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					// Resolves R$string on first access and returns the stored handle on every
					// later one.
					return JNIEnv.FindClass ("com/google/ads/conversiontracking/R$string", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ResourceIdentifiers.String); }
			}

			/// <summary>
			/// Wraps an existing R$string reference; transfer says whether this wrapper now owns
			/// it.
			/// </summary>
			internal String (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Constructor method ID for R$string, cached after the first lookup.
			/// </summary>
			static IntPtr id_ctor;
			[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
			public String () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				if (GetType () != typeof (String)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// The ()V constructor is looked up on R$string via this class's class_ref, not on
				// the outer R.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				// Finishes construction of the R$string peer allocated and attached just above.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			}

		}

		/// <summary>
		/// Styleable arrays and indices. Each array is a static property that crosses JNI on every
		/// access, while each index constant names a position inside one array: MapAttrsCameraZoom
		/// = 5 means element 5 of MapAttrs. In the shown constants, each group's indices follow the
		/// ascending order of the matching Attr IDs; for Corpus, corpusId 0x7F010003 is index 0,
		/// corpusVersion 0x7F010004 is 1, contentProviderUri 0x7F010005 is 2, trimmable 0x7F010006
		/// is 3. Index constants stay compile-time values.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("com/google/ads/conversiontracking/R$styleable", DoNotGenerateAcw=true)]
		public sealed class Styleable : global::Java.Lang.Object
		{

			/// <summary>
			/// JNI field ID of R$styleable's static AdsAttrs field. It is zero until the first get
			/// or set, and either accessor fills it, so whichever runs first performs the lookup.
			/// </summary>
			private static IntPtr AdsAttrs_jfieldId;

			// aapt resource value: [I
			[global::Android.Runtime.RegisterAttribute ("AdsAttrs")]
			public static global::System.Collections.Generic.IList<int> AdsAttrs {
				// Nothing here caches the array itself: every read fetches the current Java field
				// value again through JNI.
				get {
					// "[I" is the JNI descriptor for int[], so the lookup finds a static field
					// named AdsAttrs of that type on R$styleable.
					if (AdsAttrs_jfieldId == IntPtr.Zero)
						AdsAttrs_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "AdsAttrs", "[I");
					// GetStaticObjectField returns a local reference to the Java array held in the
					// field.
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, AdsAttrs_jfieldId);
					// TransferLocalRef hands that local reference to the returned list wrapper, so
					// the getter does not delete it, unlike the setter below.
					return JavaArray<int>.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Replaces the whole static field with a new Java array built from value; the
				// array that was there before is not edited in place.
				set {
					if (AdsAttrs_jfieldId == IntPtr.Zero)
						AdsAttrs_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "AdsAttrs", "[I");
					// Builds a Java int[] from value and returns a local reference that this
					// setter owns until it deletes it.
					IntPtr native_value = JavaArray<int>.ToLocalJniHandle (value);
					// Stores the new array in R$styleable.AdsAttrs; from here on the field keeps
					// the array reachable on the Java side.
					JNIEnv.SetStaticField (class_ref, AdsAttrs_jfieldId, native_value);
					// The local reference is no longer needed once the field holds the array;
					// deleting it keeps local references from piling up when the setter runs many
					// times on one thread.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			// aapt resource value: 0
			[global::Android.Runtime.RegisterAttribute ("AdsAttrs_adSize")]
			public const int AdsAttrsAdSize = 0;

			// aapt resource value: 1
			[global::Android.Runtime.RegisterAttribute ("AdsAttrs_adSizes")]
			public const int AdsAttrsAdSizes = 1;

			// aapt resource value: 2
			[global::Android.Runtime.RegisterAttribute ("AdsAttrs_adUnitId")]
			public const int AdsAttrsAdUnitId = 2;

			/// <summary>
			/// AppDataSearch uses the same get/set pattern as AdsAttrs, with its own cached field
			/// ID; no AppDataSearch index constants appear in this class.
			/// </summary>
			private static IntPtr AppDataSearch_jfieldId;

			// aapt resource value: [I
			[global::Android.Runtime.RegisterAttribute ("AppDataSearch")]
			public static global::System.Collections.Generic.IList<int> AppDataSearch {
				get {
					if (AppDataSearch_jfieldId == IntPtr.Zero)
						AppDataSearch_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "AppDataSearch", "[I");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, AppDataSearch_jfieldId);
					return JavaArray<int>.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (AppDataSearch_jfieldId == IntPtr.Zero)
						AppDataSearch_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "AppDataSearch", "[I");
					IntPtr native_value = JavaArray<int>.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, AppDataSearch_jfieldId, native_value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			/// <summary>
			/// Corpus array accessors, with their own field ID. The four index constants that
			/// follow are positions 0 to 3 within this array.
			/// </summary>
			private static IntPtr Corpus_jfieldId;

			// aapt resource value: [I
			[global::Android.Runtime.RegisterAttribute ("Corpus")]
			public static global::System.Collections.Generic.IList<int> Corpus {
				get {
					if (Corpus_jfieldId == IntPtr.Zero)
						Corpus_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Corpus", "[I");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Corpus_jfieldId);
					return JavaArray<int>.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (Corpus_jfieldId == IntPtr.Zero)
						Corpus_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Corpus", "[I");
					IntPtr native_value = JavaArray<int>.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, Corpus_jfieldId, native_value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			// aapt resource value: 2
			[global::Android.Runtime.RegisterAttribute ("Corpus_contentProviderUri")]
			public const int CorpusContentProviderUri = 2;

			// aapt resource value: 0
			[global::Android.Runtime.RegisterAttribute ("Corpus_corpusId")]
			public const int CorpusCorpusId = 0;

			// aapt resource value: 1
			[global::Android.Runtime.RegisterAttribute ("Corpus_corpusVersion")]
			public const int CorpusCorpusVersion = 1;

			// aapt resource value: 3
			[global::Android.Runtime.RegisterAttribute ("Corpus_trimmable")]
			public const int CorpusTrimmable = 3;

			/// <summary>
			/// FeatureParam accessors. Its indices match the Attr order: paramName 0x7F01000E at 0,
			/// paramValue 0x7F01000F at 1.
			/// </summary>
			private static IntPtr FeatureParam_jfieldId;

			// aapt resource value: [I
			[global::Android.Runtime.RegisterAttribute ("FeatureParam")]
			public static global::System.Collections.Generic.IList<int> FeatureParam {
				get {
					if (FeatureParam_jfieldId == IntPtr.Zero)
						FeatureParam_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FeatureParam", "[I");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, FeatureParam_jfieldId);
					return JavaArray<int>.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (FeatureParam_jfieldId == IntPtr.Zero)
						FeatureParam_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FeatureParam", "[I");
					IntPtr native_value = JavaArray<int>.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, FeatureParam_jfieldId, native_value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			// aapt resource value: 0
			[global::Android.Runtime.RegisterAttribute ("FeatureParam_paramName")]
			public const int FeatureParamParamName = 0;

			// aapt resource value: 1
			[global::Android.Runtime.RegisterAttribute ("FeatureParam_paramValue")]
			public const int FeatureParamParamValue = 1;

			/// <summary>
			/// GlobalSearch accessors. Its six index constants, 0 to 5, appear further down after
			/// the GlobalSearchSection members, because in the Java names "GlobalSearchSection_"
			/// orders before "GlobalSearch_" ('S' comes before '_'). They run searchEnabled
			/// 0x7F010010 at 0 through defaultIntentActivity 0x7F010015 at 5.
			/// </summary>
			private static IntPtr GlobalSearch_jfieldId;

			// aapt resource value: [I
			[global::Android.Runtime.RegisterAttribute ("GlobalSearch")]
			public static global::System.Collections.Generic.IList<int> GlobalSearch {
				get {
					if (GlobalSearch_jfieldId == IntPtr.Zero)
						GlobalSearch_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GlobalSearch", "[I");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, GlobalSearch_jfieldId);
					return JavaArray<int>.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (GlobalSearch_jfieldId == IntPtr.Zero)
						GlobalSearch_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GlobalSearch", "[I");
					IntPtr native_value = JavaArray<int>.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, GlobalSearch_jfieldId, native_value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			/// <summary>
			/// GlobalSearchCorpus accessors; its only index constant, for allowShortcuts, is 0.
			/// </summary>
			private static IntPtr GlobalSearchCorpus_jfieldId;

			// aapt resource value: [I
			[global::Android.Runtime.RegisterAttribute ("GlobalSearchCorpus")]
			public static global::System.Collections.Generic.IList<int> GlobalSearchCorpus {
				get {
					if (GlobalSearchCorpus_jfieldId == IntPtr.Zero)
						GlobalSearchCorpus_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GlobalSearchCorpus", "[I");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, GlobalSearchCorpus_jfieldId);
					return JavaArray<int>.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (GlobalSearchCorpus_jfieldId == IntPtr.Zero)
						GlobalSearchCorpus_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GlobalSearchCorpus", "[I");
					IntPtr native_value = JavaArray<int>.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, GlobalSearchCorpus_jfieldId, native_value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			// aapt resource value: 0
			[global::Android.Runtime.RegisterAttribute ("GlobalSearchCorpus_allowShortcuts")]
			public const int GlobalSearchCorpusAllowShortcuts = 0;

			/// <summary>
			/// GlobalSearchSection accessors; sectionType 0x7F010017 is index 0 and sectionContent
			/// 0x7F010018 is index 1, matching their Attr order.
			/// </summary>
			private static IntPtr GlobalSearchSection_jfieldId;

			// aapt resource value: [I
			[global::Android.Runtime.RegisterAttribute ("GlobalSearchSection")]
			public static global::System.Collections.Generic.IList<int> GlobalSearchSection {
				get {
					if (GlobalSearchSection_jfieldId == IntPtr.Zero)
						GlobalSearchSection_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GlobalSearchSection", "[I");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, GlobalSearchSection_jfieldId);
					return JavaArray<int>.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (GlobalSearchSection_jfieldId == IntPtr.Zero)
						GlobalSearchSection_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GlobalSearchSection", "[I");
					IntPtr native_value = JavaArray<int>.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, GlobalSearchSection_jfieldId, native_value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			// aapt resource value: 1
			[global::Android.Runtime.RegisterAttribute ("GlobalSearchSection_sectionContent")]
			public const int GlobalSearchSectionSectionContent = 1;

			// aapt resource value: 0
			[global::Android.Runtime.RegisterAttribute ("GlobalSearchSection_sectionType")]
			public const int GlobalSearchSectionSectionType = 0;

			// aapt resource value: 3
			[global::Android.Runtime.RegisterAttribute ("GlobalSearch_defaultIntentAction")]
			public const int GlobalSearchDefaultIntentAction = 3;

			// aapt resource value: 5
			[global::Android.Runtime.RegisterAttribute ("GlobalSearch_defaultIntentActivity")]
			public const int GlobalSearchDefaultIntentActivity = 5;

			// aapt resource value: 4
			[global::Android.Runtime.RegisterAttribute ("GlobalSearch_defaultIntentData")]
			public const int GlobalSearchDefaultIntentData = 4;

			// aapt resource value: 0
			[global::Android.Runtime.RegisterAttribute ("GlobalSearch_searchEnabled")]
			public const int GlobalSearchSearchEnabled = 0;

			// aapt resource value: 1
			[global::Android.Runtime.RegisterAttribute ("GlobalSearch_searchLabel")]
			public const int GlobalSearchSearchLabel = 1;

			// aapt resource value: 2
			[global::Android.Runtime.RegisterAttribute ("GlobalSearch_settingsDescription")]
			public const int GlobalSearchSettingsDescription = 2;

			/// <summary>
			/// MapAttrs accessors, the largest group here: indices 0 to 13 map mapType 0x7F010019
			/// through zOrderOnTop 0x7F010026, and 0x26 − 0x19 = 13, so the fourteen attributes are
			/// consecutive IDs in index order.
			/// </summary>
			private static IntPtr MapAttrs_jfieldId;

			// aapt resource value: [I
			[global::Android.Runtime.RegisterAttribute ("MapAttrs")]
			public static global::System.Collections.Generic.IList<int> MapAttrs {
				get {
					// Getter and setter share MapAttrs_jfieldId, so a field ID found by one is
					// reused by the other.
					if (MapAttrs_jfieldId == IntPtr.Zero)
						MapAttrs_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MapAttrs", "[I");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MapAttrs_jfieldId);
					return JavaArray<int>.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (MapAttrs_jfieldId == IntPtr.Zero)
						MapAttrs_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MapAttrs", "[I");
					IntPtr native_value = JavaArray<int>.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, MapAttrs_jfieldId, native_value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			// aapt resource value: 1
			[global::Android.Runtime.RegisterAttribute ("MapAttrs_cameraBearing")]
			public const int MapAttrsCameraBearing = 1;

			// aapt resource value: 2
			[global::Android.Runtime.RegisterAttribute ("MapAttrs_cameraTargetLat")]
			public const int MapAttrsCameraTargetLat = 2;

			// aapt resource value: 3
			[global::Android.Runtime.RegisterAttribute ("MapAttrs_cameraTargetLng")]
			public const int MapAttrsCameraTargetLng = 3;

			// aapt resource value: 4
			[global::Android.Runtime.RegisterAttribute ("MapAttrs_cameraTilt")]
			public const int MapAttrsCameraTilt = 4;

			// aapt resource value: 5
			[global::Android.Runtime.RegisterAttribute ("MapAttrs_cameraZoom")]
			public const int MapAttrsCameraZoom = 5;

			// aapt resource value: 0
			[global::Android.Runtime.RegisterAttribute ("MapAttrs_mapType")]
			public const int MapAttrsMapType = 0;

			// aapt resource value: 6
			[global::Android.Runtime.RegisterAttribute ("MapAttrs_uiCompass")]
			public const int MapAttrsUiCompass = 6;

			// aapt resource value: 7
			[global::Android.Runtime.RegisterAttribute ("MapAttrs_uiRotateGestures")]
			public const int MapAttrsUiRotateGestures = 7;

			// aapt resource value: 8
			[global::Android.Runtime.RegisterAttribute ("MapAttrs_uiScrollGestures")]
			public const int MapAttrsUiScrollGestures = 8;

			// aapt resource value: 9
			[global::Android.Runtime.RegisterAttribute ("MapAttrs_uiTiltGestures")]
			public const int MapAttrsUiTiltGestures = 9;

			// aapt resource value: 10
			[global::Android.Runtime.RegisterAttribute ("MapAttrs_uiZoomControls")]
			public const int MapAttrsUiZoomControls = 10;

			// aapt resource value: 11
			[global::Android.Runtime.RegisterAttribute ("MapAttrs_uiZoomGestures")]
			public const int MapAttrsUiZoomGestures = 11;

			// aapt resource value: 12
			[global::Android.Runtime.RegisterAttribute ("MapAttrs_useViewLifecycle")]
			public const int MapAttrsUseViewLifecycle = 12;

			// aapt resource value: 13
			[global::Android.Runtime.RegisterAttribute ("MapAttrs_zOrderOnTop")]
			public const int MapAttrsZOrderOnTop = 13;

			/// <summary>
			/// Section accessors; indices 0 to 5 cover sectionId 0x7F010007 through
			/// subsectionSeparator 0x7F01000C, six consecutive Attr IDs.
			/// </summary>
			private static IntPtr Section_jfieldId;

			// aapt resource value: [I
			[global::Android.Runtime.RegisterAttribute ("Section")]
			public static global::System.Collections.Generic.IList<int> Section {
				get {
					if (Section_jfieldId == IntPtr.Zero)
						Section_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Section", "[I");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Section_jfieldId);
					return JavaArray<int>.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (Section_jfieldId == IntPtr.Zero)
						Section_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Section", "[I");
					IntPtr native_value = JavaArray<int>.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, Section_jfieldId, native_value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			// aapt resource value: 4
			[global::Android.Runtime.RegisterAttribute ("Section_indexPrefixes")]
			public const int SectionIndexPrefixes = 4;

			// aapt resource value: 2
			[global::Android.Runtime.RegisterAttribute ("Section_noIndex")]
			public const int SectionNoIndex = 2;

			// aapt resource value: 1
			[global::Android.Runtime.RegisterAttribute ("Section_sectionFormat")]
			public const int SectionSectionFormat = 1;

			// aapt resource value: 0
			[global::Android.Runtime.RegisterAttribute ("Section_sectionId")]
			public const int SectionSectionId = 0;

			// aapt resource value: 3
			[global::Android.Runtime.RegisterAttribute ("Section_sectionWeight")]
			public const int SectionSectionWeight = 3;

			// aapt resource value: 5
			[global::Android.Runtime.RegisterAttribute ("Section_subsectionSeparator")]
			public const int SectionSubsectionSeparator = 5;

			/// <summary>
			/// SectionFeature accessors; its one index constant, for featureType 0x7F01000D, is 0.
			/// </summary>
			private static IntPtr SectionFeature_jfieldId;

			// aapt resource value: [I
			[global::Android.Runtime.RegisterAttribute ("SectionFeature")]
			public static global::System.Collections.Generic.IList<int> SectionFeature {
				get {
					if (SectionFeature_jfieldId == IntPtr.Zero)
						SectionFeature_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SectionFeature", "[I");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SectionFeature_jfieldId);
					return JavaArray<int>.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (SectionFeature_jfieldId == IntPtr.Zero)
						SectionFeature_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SectionFeature", "[I");
					IntPtr native_value = JavaArray<int>.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, SectionFeature_jfieldId, native_value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			// aapt resource value: 0
			[global::Android.Runtime.RegisterAttribute ("SectionFeature_featureType")]
			public const int SectionFeatureFeatureType = 0;
			internal static new IntPtr java_class_handle;
			/// <summary>
			/// Every array accessor above reads this class_ref for R$styleable; being a static
			/// property it is resolved when called, so its place after them in the source does not
			/// matter.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/google/ads/conversiontracking/R$styleable", ref java_class_handle);
				}
			}

			/// <summary>
			/// Reports R$styleable as the Java class behind Styleable, paired with ThresholdType
			/// below.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ResourceIdentifiers.Styleable); }
			}

			/// <summary>
			/// Wraps an existing R$styleable reference; it does not touch the static array fields.
			/// </summary>
			internal Styleable (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Constructor method ID for R$styleable, unrelated to the field IDs cached for the
			/// array properties.
			/// </summary>
			static IntPtr id_ctor;
			[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
			public Styleable () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				if (GetType () != typeof (Styleable)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// Looks up R$styleable's ()V constructor only on the first construction.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				// Finishes the R$styleable peer; creating an instance is not needed to use the
				// static arrays or the index constants.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			}

		}

	}
}
