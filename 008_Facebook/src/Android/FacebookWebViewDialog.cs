/*
 * Shows a URL in a WebView inside a dialog and reports the single outcome to Complete subscribers.
 * OnCreate builds the layout: padding from Margins, a close (cross) image, and a padded container
 * holding the WebView, which starts loading at once. DialogWebViewClient drives the rest, showing
 * the spinner while pages load and revealing the WebView and cross once a page finishes. Errors,
 * SSL errors, the cross, and dialog or spinner cancellation all route through the Send*ToListener
 * methods. These share listenerCalled, so only the first outcome reaches subscribers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Xamarin;
using Android.Content;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Graphics.Drawables;
using Android.Widget;
using Android.Webkit;
using Xamarin.Facebook;
using Android.Graphics;

namespace Facebook.Android
{
	public class FacebookWebViewDialog : Dialog
	{
		public const int DefaultTheme = 16973840;

		private const int NoBufferScreenWidth = 512;
		private const int MaxBufferScreenWidth = 1024;
		private const double MinScaleFactor = 0.6;

		private Action<Bundle, FacebookException> completeEvent;
		private readonly string url;
		private readonly Activity activity;
		private WebView webView;
		private ProgressDialog spinner;
		private ImageView crossImageView;
		private FrameLayout contentFrameLayout;
		private bool listenerCalled;
		private bool isDetached;
		private WebViewClient webViewClient;

		/// <summary>
		/// Add and remove use a compare-and-swap loop instead of a lock. If another thread replaced
		/// completeEvent between the read and the swap, CompareExchange returns the newer value and
		/// the loop retries with it.
		/// </summary>
		public event Action<Bundle, FacebookException> Complete {
			add {
				Action<Bundle, FacebookException> handler = this.completeEvent;
				Action<Bundle, FacebookException> newHandler;
				do {
					newHandler = handler;
					Action<Bundle, FacebookException> comparand = (Action<Bundle, FacebookException>)Delegate.Combine(newHandler, value);
					handler = System.Threading.Interlocked.CompareExchange(ref this.completeEvent, comparand, newHandler);
				} while (handler != newHandler);
			}

			remove {
				Action<Bundle, FacebookException> handler = this.completeEvent;
				Action<Bundle, FacebookException> newHandler;
				do {
					newHandler = handler;
					Action<Bundle, FacebookException> comparand = (Action<Bundle, FacebookException>)Delegate.Remove(newHandler, value);
					handler = System.Threading.Interlocked.CompareExchange(ref this.completeEvent, comparand, newHandler);
				} while (handler != newHandler);
			}
		}

		public FacebookWebViewDialog(Activity activity, string url) : this(activity, url, DefaultTheme)
		{
		}

		public FacebookWebViewDialog(Activity activity, string url, int theme) : base(activity, theme)
		{
			this.url = url;
			this.activity = activity;
		}

		/// <summary>
		/// StopLoading runs even when detached. The spinner and the dialog itself are dismissed
		/// only while attached, as tracked by isDetached.
		/// </summary>
		public override void Dismiss()
		{
			if (webView != null) webView.StopLoading();
			if (!this.isDetached) {
				if (this.spinner.IsShowing) this.spinner.Dismiss();
				base.Dismiss();
			}
		}

		public override void OnDetachedFromWindow()
		{
			this.isDetached = true;
			base.OnDetachedFromWindow();
		}

		public override void OnAttachedToWindow()
		{
			this.isDetached = false;
			base.OnAttachedToWindow();
		}

		/// <summary>
		/// Without an assigned client, each read returns a new DialogWebViewClient. SetUpWebView
		/// reads this once during OnCreate, so a client assigned after that point is never
		/// installed.
		/// </summary>
		public WebViewClient WebViewClient {
			get {
				if (this.webViewClient != null) {
					return this.webViewClient;
				}
				return new DialogWebViewClient(this);
			}
			set 
			{
				this.webViewClient = value;
			}
		}
	
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			// Cancelling the dialog reports a FacebookOperationCanceledException to subscribers.
			this.CancelEvent += (sender, e) => {
				SendCancelToListener();
			};

			this.spinner = new global::Android.App.ProgressDialog(Context);

			this.spinner.RequestWindowFeature(1);
			this.spinner.SetMessage(this.Context.GetString(Resource.String.com_facebook_loading));

			// Cancelling the spinner also cancels and closes the whole dialog.
			this.spinner.CancelEvent += (sender, e) => {
				SendCancelToListener();
				Dismiss();
			};

			RequestWindowFeature((int)WindowFeatures.NoTitle);
			this.contentFrameLayout = new global::Android.Widget.FrameLayout(Context);

			IntPair margins = Margins;
			this.contentFrameLayout.SetPadding(margins.First, margins.Second, margins.First, margins.Second);

			// The cross must exist before SetUpWebView, because its drawable's intrinsic width
			// sets the WebView container's padding to half that width plus one.
			CreateCrossImage();

			int crossWidth = this.crossImageView.Drawable.IntrinsicWidth;
			SetUpWebView(crossWidth / 2 + 1);

			// The cross is added after the WebView container, so the FrameLayout draws it on top
			// in its top-left corner.
			contentFrameLayout.AddView(this.crossImageView, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent));
			this.AddContentView(this.contentFrameLayout, new global::Android.Views.ViewGroup.LayoutParams(global::Android.Views.ViewGroup.LayoutParams.FillParent, global::Android.Views.ViewGroup.LayoutParams.FillParent));
		}

		private static Color BackgroundGray = Color.Argb(0xCC, 0, 0, 0);

		/// <summary>
		/// Returns the horizontal (First) and vertical (Second) padding. The scale factor is 1.0 up
		/// to 512 dips wide, 0.6 from 1024 dips, and linear in between. Example: 1600 px at density
		/// 2 gives 800 dips, so scale = 0.6 + 224/512·0.4 = 0.775. The horizontal padding is then
		/// 1600·0.225/2 = 180 px per side.
		/// </summary>
		private IntPair Margins {
			get {
				IWindowManager wm = activity.WindowManager;
				//Get screen width
				global::Android.Views.Display d = wm.DefaultDisplay;
				DisplayMetrics metrics = new DisplayMetrics();
				d.GetMetrics(metrics);

				int width = metrics.WidthPixels;
				int height = metrics.HeightPixels;
				double scaleFactor;


				int widthDips = (int)(width / metrics.Density);
				if (widthDips <= NoBufferScreenWidth) {
					scaleFactor = 1.0;
				} else if (widthDips >= MaxBufferScreenWidth) {
					scaleFactor = MinScaleFactor;
				} else {
					scaleFactor = MinScaleFactor + (MaxBufferScreenWidth - widthDips) / (double)(MaxBufferScreenWidth - NoBufferScreenWidth) * (1.0 - MinScaleFactor);
				}

				int scaledWidth = (int)(width * (1.0 - scaleFactor) / 2);
				int scaledHeight = (int)(height * (1.0 - scaleFactor) / 2);
				return new IntPair(scaledWidth, scaledHeight);
			}
		}

		/// <summary>
		/// listenerCalled makes the first result final; later successes or errors are dropped.
		/// Nothing is sent, and the flag is not set, while no handler is subscribed.
		/// </summary>
		private void SendSuccessToListener(Bundle values)
		{
			if (this.completeEvent != null && !this.listenerCalled) {
				this.listenerCalled = true;
				this.completeEvent(values, null);
			}
		}

		/// <summary>
		/// A Java Throwable is wrapped in a new FacebookException; any other object is cast to
		/// FacebookException.
		/// </summary>
		private void SendErrorToListener(object error)
		{
			if (this.completeEvent != null && !this.listenerCalled) {
				this.listenerCalled = true;
				Java.Lang.Throwable throwable = error as Java.Lang.Throwable;
				FacebookException facebookException = null;
				if (throwable == null) {
					facebookException = (FacebookException)error;
				} else {
					facebookException = new FacebookException(throwable);
				}
				this.completeEvent(null, facebookException);
			}
		}

		private void SendCancelToListener()
		{
			SendErrorToListener(new FacebookOperationCanceledException());
		}
				

		//create ImageView for cross on the right top
		private void CreateCrossImage()
		{
			this.crossImageView = new ImageView(Context);
			this.crossImageView.Click += (sender, e) => {
				SendCancelToListener();
				Dismiss();
			};
			Drawable crossDrawable = Context.Resources.GetDrawable(Resource.Drawable.com_facebook_close);
			this.crossImageView.SetImageDrawable(crossDrawable);
			// The cross stays hidden until OnPageFinished shows it.
			this.crossImageView.Visibility = global::Android.Views.ViewStates.Invisible;
		}

		/// <summary>
		/// The WebView is hidden until the first page finishes. It runs with JavaScript enabled and
		/// no cache, and the URL starts loading before the view is attached to the layout. The
		/// container's padding leaves room around it for the cross image.
		/// </summary>
		private void SetUpWebView(int margin)
		{
			LinearLayout webViewContainer = new LinearLayout(Context);
			this.webView = new WebView(Context);

			this.webView.VerticalScrollBarEnabled = false;
			this.webView.HorizontalScrollBarEnabled = false;
			this.webView.SetWebViewClient(this.WebViewClient);
			this.webView.Settings.JavaScriptEnabled = true;
			this.webView.Settings.SetRenderPriority(WebSettings.RenderPriority.High);
			this.webView.Settings.CacheMode = CacheModes.NoCache;
			this.webView.LoadUrl(this.url);

			this.webView.LayoutParameters = new FrameLayout.LayoutParams(global::Android.Views.ViewGroup.LayoutParams.FillParent, global::Android.Views.ViewGroup.LayoutParams.FillParent);
			this.webView.Visibility = global::Android.Views.ViewStates.Invisible;
			webViewContainer.SetPadding(margin, margin, margin, margin);
			webViewContainer.AddView(this.webView);
			webViewContainer.SetBackgroundColor(BackgroundGray);
			this.contentFrameLayout.AddView(webViewContainer);
		}

		protected class DialogWebViewClient : WebViewClient
		{

			private readonly FacebookWebViewDialog outer;

			public DialogWebViewClient(FacebookWebViewDialog outer)
			{
				this.outer = outer;
			}

			/// <summary>
			/// On a load error, the error is reported with its description, code and failing URL,
			/// and then the dialog closes.
			/// </summary>
			public override void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl)
			{
				base.OnReceivedError(view, errorCode, description, failingUrl);
				outer.SendErrorToListener(new FacebookDialogException(description, (int) errorCode, failingUrl));
				outer.Dismiss();
			}

			public override void OnReceivedSslError(WebView view, SslErrorHandler handler, global::Android.Net.Http.SslError error)
			{
				base.OnReceivedSslError(view, handler, error);
				// On an SSL error, the error is reported first, then the handler is cancelled and
				// the dialog closes.
				outer.SendErrorToListener(new FacebookDialogException(null, (int)-11, null));
				handler.Cancel();
				outer.Dismiss();
			}

			public override void OnPageStarted(WebView view, string url, Bitmap favicon)
			{
				base.OnPageStarted(view, url, favicon);

				// The spinner is shown for every page start, including later navigations, but only
				// while the dialog is attached.
				if (!this.outer.isDetached) {
					this.outer.spinner.Show();
				}
			}

			public override void OnPageFinished(WebView view, string url)
			{
				base.OnPageFinished(view, url);

				if (!this.outer.isDetached && this.outer.spinner.IsShowing) {
					this.outer.spinner.Dismiss();
				}

				// The frame's background becomes transparent, leaving the container's gray behind
				// the now-visible WebView and cross.
				this.outer.contentFrameLayout.SetBackgroundColor(Color.Transparent);
				this.outer.webView.Visibility = global::Android.Views.ViewStates.Visible;
				this.outer.crossImageView.Visibility = global::Android.Views.ViewStates.Visible;
			}
		}

		struct IntPair 
		{
			public int First;
			public int Second;

			public IntPair(int first, int second)
			{
				this.First = first;
				this.Second = second;
			}
		}
	}
}
