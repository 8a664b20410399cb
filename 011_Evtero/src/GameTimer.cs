using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace Evtero
{
    /// <summary>
    /// Raises Elapsed every interval (milliseconds) of a frame pulse's time, from when it is made.
    /// An unscaled timer counts real time, whatever speed the game runs at. The pulse holds the
    /// timer weakly: a timer nobody keeps stops with its collection.
    /// </summary>
    public class GameTimer
    {
        public enum TimerMode
        {
            Periodic,
            PeriodicUnscaled
        }

        static IFramePulse defaultPulser;

        readonly float interval;
        readonly TimerMode mode;
        readonly Stopwatch clock = Stopwatch.StartNew();
        readonly WeakEventHandler<IFramePulse, GameTimer, GameTime> handler;
        float left;
        TimeSpan lastClock;

        public GameTimer(float interval, IFramePulse pulse, TimerMode mode = TimerMode.Periodic)
            : this(interval, interval, pulse, mode)
        {
        }

        /// <summary>The first Elapsed comes after delay, the others every interval.</summary>
        public GameTimer(float delay, float interval, Game game)
            : this(delay, interval, game, TimerMode.Periodic)
        {
        }

        GameTimer(float delay, float interval, IFramePulse pulse, TimerMode mode)
        {
            this.interval = interval;
            this.mode = mode;
            left = delay;
            handler = WeakEventHandler.Make<IFramePulse, GameTimer, GameTime>(pulse, this, (t, time) => t.OnPulse(time),
                (s, h) => s.FramePulsate -= h);
            pulse.FramePulsate += handler;
        }

        public event Action Elapsed;

        /// <summary>Milliseconds until the next Elapsed.</summary>
        public float Left
        {
            get { return left; }
        }

        /// <summary>Raises Elapsed now; the next one comes an interval later.</summary>
        public void Fire()
        {
            left = interval;
            if (Elapsed != null)
                Elapsed();
        }

        /// <summary>The next Elapsed comes after left milliseconds.</summary>
        public void ResetTo(float left)
        {
            this.left = left;
        }

        /// <summary>The pulse Wait counts on; until set, Wait counts real time.</summary>
        public static void SetDefaultPulser(Game game)
        {
            defaultPulser = game;
        }

        public static Task Wait(int milliseconds, CancellationToken token = default(CancellationToken))
        {
            return Wait(TimeSpan.FromMilliseconds(milliseconds), token);
        }

        /// <summary>Completes after that much of the default pulser's time, or is cancelled.</summary>
        public static Task Wait(TimeSpan time, CancellationToken token = default(CancellationToken))
        {
            var pulse = defaultPulser;
            if (pulse == null)
                return Task.Delay(time, token);

            var done = new TaskCompletionSource<bool>();
            var left = time;
            CancellationTokenRegistration registration = default(CancellationTokenRegistration);
            Action<GameTime> onPulse = null;
            onPulse = t =>
            {
                left -= t.ElapsedTime;
                if (left <= TimeSpan.Zero)
                {
                    pulse.FramePulsate -= onPulse;
                    registration.Dispose();
                    done.TrySetResult(true);
                }
            };
            pulse.FramePulsate += onPulse;
            if (token.CanBeCanceled)
            {
                registration = token.Register(() =>
                {
                    pulse.FramePulsate -= onPulse;
                    done.TrySetCanceled();
                });
            }
            return done.Task;
        }

        void OnPulse(GameTime time)
        {
            var now = clock.Elapsed;
            float elapsed = mode == TimerMode.PeriodicUnscaled
                ? (float)(now - lastClock).TotalMilliseconds
                : (float)time.ElapsedTime.TotalMilliseconds;
            lastClock = now;
            left -= elapsed;
            if (left <= 0f)
            {
                left += interval;
                if (left < 0f)
                    left = interval;
                if (Elapsed != null)
                    Elapsed();
            }
        }
    }
}
