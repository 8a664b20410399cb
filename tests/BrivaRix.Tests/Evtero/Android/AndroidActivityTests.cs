using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Threading;
using Android.Content.PM;
using Android.Views;
using Evtero;
using Evtero.Android;
using Evtero.Graphics;
using Evtero.Scene;
using OpenTK.Graphics.ES20;
using Xunit;
using Color = Evtero.Color;

namespace BrivaRix.Tests.Evtero.Android
{
    /// <summary>
    /// A game activity started as Android starts one: its platform puts a game view in the window,
    /// and once the view's GL surface is ready the game runs on the view's GL thread.
    /// </summary>
    [Collection("GL")]
    public class AndroidActivityTests
    {
        static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);

        [Fact]
        public void TheActivityRunsItsGameOnTheGLThreadUntilPaused()
        {
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")))
                throw new InvalidOperationException("this test draws with OpenGL and needs an X display: set DISPLAY");
            InstallPackage();
            var activity = new GameActivity();
            activity.PerformCreate(null);
            activity.PerformStart();
            activity.PerformResume();
            activity.OnWindowFocusChanged(true);
            try
            {
                Wait(() => activity.Probe != null && activity.Probe.Draws >= 5);
                var probe = activity.Probe;
                var game = probe.Game;
                int gameThread = game.Platform.GameThreadEnvironment.ManagedThreadID;
                Assert.NotEqual(Environment.CurrentManagedThreadId, gameThread);
                Assert.Equal(gameThread, probe.UpdateThread);
                Assert.Equal(gameThread, probe.DrawThread);
                // Drawn on the view's real context: what the object cleared to is read back.
                Assert.Equal(new byte[] { 255, 0, 0, 255 }, probe.Pixel);
                Assert.True(probe.LastTime.TotalTime > TimeSpan.Zero && probe.LastTime.ElapsedTime > TimeSpan.Zero);
                using (var asset = activity.Platform.FileSystem.AssetStorage.OpenStream("greeting.txt"))
                    Assert.Equal("hello", new StreamReader(asset).ReadToEnd());

                // Work handed to the game from another thread runs on the game thread.
                int ranOn = 0;
                game.Marshal(() => ranOn = Environment.CurrentManagedThreadId);
                Assert.Equal(gameThread, ranOn);

                // A touch on the screen reaches the scene as the engine's touch events.
                Point? began = null, ended = null;
                probe.TouchUp += (o, begin, up) => { began = begin.Location; ended = up.Location; };
                activity.OnTouchEvent(MotionEvent.Obtain(0, 100, MotionEventActions.Down, 10.4f, 20.6f, MetaState.None));
                activity.OnTouchEvent(MotionEvent.Obtain(0, 150, MotionEventActions.Up, 30f, 40f, MetaState.None));
                Wait(() => ended != null);
                Assert.Equal(new Point(10, 20), began);
                Assert.Equal(new Point(30, 40), ended);

                // Paused, the game is neither updated nor drawn; resumed, it goes on.
                activity.PerformPause();
                Thread.Sleep(100);
                int updates = probe.Updates, draws = probe.Draws;
                Thread.Sleep(300);
                Assert.Equal(updates, probe.Updates);
                Assert.Equal(draws, probe.Draws);
                activity.PerformResume();
                Wait(() => probe.Updates > updates + 3);
            }
            finally
            {
                activity.PerformPause();
                activity.PerformStop();
                activity.PerformDestroy();
            }
        }

        /// <summary>Installs the game's package: a zip holding its assets, as an APK does.</summary>
        static void InstallPackage()
        {
            string apk = Path.Combine(Path.GetTempPath(), "evtero-android-test.apk");
            File.Delete(apk);
            using (var zip = ZipFile.Open(apk, ZipArchiveMode.Create))
            using (var writer = new StreamWriter(zip.CreateEntry("assets/greeting.txt").Open()))
                writer.Write("hello");
            PackageManager.Install(new PackageInfo
            {
                PackageName = "com.example.evtero",
                ApplicationInfo = new ApplicationInfo { PackageName = "com.example.evtero", SourceDir = apk }
            });
        }

        static void Wait(Func<bool> done)
        {
            var clock = Stopwatch.StartNew();
            while (!done())
            {
                if (clock.Elapsed > Timeout)
                    throw new TimeoutException("the game did not get there");
                Thread.Sleep(10);
            }
        }

        sealed class GameActivity : AndroidActivity
        {
            public volatile FrameProbe Probe;

            public override void SetupOptions(AndroidInitOptions options)
            {
                options.DisplayMode.Width = 64;
                options.DisplayMode.Height = 64;
            }

            public override Game CreateGame()
            {
                var game = new Game(Platform);
                var probe = new FrameProbe(game);
                game.ComponentManager.Add(probe);
                Probe = probe;
                return game;
            }
        }

        /// <summary>A scene that notes its updates and draws; it clears the screen red and reads a pixel back.</summary>
        sealed class FrameProbe : SceneObject
        {
            public volatile int Updates, Draws, UpdateThread, DrawThread;
            public volatile GameTime LastTime;
            public byte[] Pixel;

            public FrameProbe(Game game) : base(game, null)
            {
                Model.Size = new Size(64, 64);
                IsTouchable = true;
            }

            protected override void UpdateSelf(GameTime time)
            {
                LastTime = time;
                UpdateThread = Environment.CurrentManagedThreadId;
                Updates++;
            }

            protected override bool DrawSelf(GameTime time, SpriteBatchManager manager)
            {
                DrawThread = Environment.CurrentManagedThreadId;
                Game.GraphicsDevice.Clear(new Color(255, 0, 0, 255));
                var pixel = new byte[4];
                GL.ReadPixels(1, 1, 1, 1, PixelFormat.Rgba, PixelType.UnsignedByte, pixel);
                Pixel = pixel;
                Draws++;
                return true;
            }
        }
    }
}
