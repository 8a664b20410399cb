namespace BrivaRix.Android
{
    using System;
    using System.Collections.Generic;

    using global::Android.App;
    using global::Android.Content;
    using global::Android.Content.PM;
    using global::Android.Net;
    using global::Android.OS;

    using BrivaRix.Android.BroadcastReceivers;
    using BrivaRix.Common;

    using Evtero;
    using Evtero.Android;

    using NLog;

    using Slots.Android.Notifications;
    using Slots.Android.Payments;
    using Slots.Common;

    /// <summary>
    /// The game's activity: it makes the game and its services once the platform is ready, then
    /// opens the login (the pre-lobby stage). Links it is opened with go to the deep-link
    /// service; activity results go to billing; while it is in front, it takes the broadcasts of
    /// the push service, the inbox and the network.
    /// </summary>
    [Activity(Label = "BrivaRix", MainLauncher = true, Icon = "@drawable/icon", Name = "com.telrania.lantavexcasino.BrivaRix", LaunchMode = LaunchMode.SingleTask)]
    [IntentFilter(new[] { Intent.ActionView }, Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable }, DataScheme = "brivarix")]
    public class MainActivity : AndroidActivity
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        private readonly List<BroadcastReceiver> _receivers = new List<BroadcastReceiver>();
        private AndroidGoogleBootstrapper _bootstrapper;
        private IEventAggregator _eventAggregator;
        private bool _resumed;

        protected override void OnCreate(Bundle bundle)
        {
            ((MainApplication)this.ApplicationContext).MainActivity = this;
            base.OnCreate(bundle);
            this.AppendDeeplink(this.Intent);
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            this.Intent = intent;
            this.AppendDeeplink(intent);
        }

        /// <summary>The game fills the device's screen, landscape.</summary>
        public override void SetupOptions(AndroidInitOptions options)
        {
            var metrics = this.Resources.DisplayMetrics;
            options.DisplayMode.Width = Math.Max(metrics.WidthPixels, metrics.HeightPixels);
            options.DisplayMode.Height = Math.Min(metrics.WidthPixels, metrics.HeightPixels);
            options.DisplayMode.Orientation = Evtero.Graphics.ScreenOrientation.LandscapeLeft;
        }

        /// <summary>Runs on the game thread when the platform is ready.</summary>
        public override Game CreateGame()
        {
            this._bootstrapper = new AndroidGoogleBootstrapper(this.Platform, this);
            this._bootstrapper.InitializeEarly();
            var game = new BrivaRixGame(this.Platform, this._bootstrapper);
            this.OnStarted(game);
            return game;
        }

        /// <summary>
        /// The game brings its services up (the config download may take a while) and opens the
        /// login; then the broadcasts can reach them. The awaits come back to the game thread.
        /// </summary>
        private async void OnStarted(BrivaRixGame game)
        {
            await game.Started;
            lock (this._receivers)
            {
                this._eventAggregator = this._bootstrapper.Container.Resolve<IEventAggregator>();
                if (this._resumed)
                {
                    this.RegisterReceivers();
                }
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            lock (this._receivers)
            {
                this._resumed = true;
                if (this._eventAggregator != null)
                {
                    this.RegisterReceivers();
                }
            }
        }

        protected override void OnPause()
        {
            lock (this._receivers)
            {
                this._resumed = false;
                foreach (var receiver in this._receivers)
                {
                    this.UnregisterReceiver(receiver);
                }
                this._receivers.Clear();
            }
            base.OnPause();
        }

        /// <summary>
        /// The back key goes to the game's views on the game thread, the one shown last first (a
        /// popup, a machine, the lobby's panels); when none uses it, the activity finishes, as
        /// Android's own back press does.
        /// </summary>
        public override void OnBackPressed()
        {
            this.Platform.GameThreadEnvironment.SynchronizationContext.Post(state =>
            {
                var navigationStack = BrivaRix.Common.Static.NavigationStack;
                if (navigationStack == null || !navigationStack.NavigateBack())
                {
                    this.Finish();
                }
            }, null);
        }

        /// <summary>A purchase's result comes back here from the store's activity.</summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (this._bootstrapper != null)
            {
                this._bootstrapper.Container.Resolve<IPlayBillingService>().HandleActivityResult(requestCode, resultCode, data);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Its services are there once it has initialized (the event aggregator with them).
            if (this._eventAggregator != null)
            {
                this._bootstrapper.Dispose();
            }
            ((MainApplication)this.ApplicationContext).MainActivity = null;
        }

        /// <summary>
        /// The push receiver here outranks the one in the manifest (priority 1): a push that comes
        /// while the game is in front refreshes the inbox instead of showing a notification.
        /// </summary>
        private void RegisterReceivers()
        {
            this.Register(new InboxRefreshBroadcastReceiver(this._eventAggregator), NotificationConstants.GetIntentRefreshInbox(this), 0);
            this.Register(new PushInForegroundBroadcastReceiver(this._eventAggregator), NotificationConstants.GetIntentPushMessage(this), 2);
            this.Register(new PushRegisteredBroadcastReceiver(this._eventAggregator), NotificationConstants.GetIntentPushRegistered(this), 0);
            this.Register(new NetworkConnectionTypeBroadcastReceiver(this._eventAggregator), ConnectivityManager.ConnectivityAction, 0);
        }

        private void Register(BroadcastReceiver receiver, string action, int priority)
        {
            this.RegisterReceiver(receiver, new IntentFilter(action) { Priority = priority });
            this._receivers.Add(receiver);
        }

        /// <summary>A link the activity is opened with (a gift coupon, a referrer) waits in the deep-link service.</summary>
        private void AppendDeeplink(Intent intent)
        {
            if (intent == null || intent.Data == null)
            {
                return;
            }
            var url = DeeplinkingService.HandleUrl(new System.Uri(intent.Data.ToString()));
            if (url != null)
            {
                Log.Info("Deep link: {0}", url);
                BrivaRix.Common.Static.DeeplinkingService.AppendLink(url);
            }
        }
    }
}
