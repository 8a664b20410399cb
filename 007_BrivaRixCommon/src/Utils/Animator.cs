/*
 * Runs tweens and repeating value updates on the engine's per-frame action system. Each Animator
 * owns one ActionActivator, driven by Static.Game or by a given frame pulse. Every method builds
 * an action, hooks the caller's callback to its value changes, assigns the action to that
 * activator and starts it. The async variants return a task that completes when the action raises
 * Done; the infinite variant completes when its token is cancelled instead. Dispose stops the
 * activator.
 */
using System;
using Evtero;
using Evtero.Actions;
using System.Threading;
using System.Threading.Tasks;

namespace BrivaRix.Common.Utils
{
    class Animator : IDisposable
    {
        private ActionActivator _activator;

        /// <summary>
        /// Reads Static.Game at construction, so before Static.Initialize has run a null game is
        /// passed to the activator.
        /// </summary>
        public Animator()
        {
            _activator = new ActionActivator(Static.Game);
        }

        public Animator(IFramePulse pulser)
        {
            _activator = new ActionActivator(pulser);
        }

        /// <summary>
        /// Fire-and-forget: no task is returned, so callers cannot await the end of this tween.
        /// </summary>
        public void LinearInterpolation(
            float time, float from, float to, Action<float> action)
        {
            var interpolateAction = new InterpolateAction<Single>().
                WithParameters(time, from, to, MathHelper.LinearInterpolation);

            interpolateAction.ValueChange += action;

            // Every method shares this one activator, so each call assigns its new action in place
            // of the one set before.
            _activator.Action = interpolateAction;
            _activator.Start();
        }

        public void Dispose()
        {
            if (_activator != null)
            {
                _activator.Stop();
            }
        }

        /// <summary>
        /// The optional timeFunc is applied only when given. The returned task completes on the
        /// action's Done event and carries no value.
        /// </summary>
        public Task InterpolateAsync<T>(float time, T from, T to, Action<T> valueChangeCallback, Func<T, T, float, T> interpolationFunc, Func<float, float, float, float> timeFunc = null) where T : IEquatable<T>
        {
            var tcs = new TaskCompletionSource<bool>();

            var animation = new InterpolateAction<T>().WithParameters(time, from, to, interpolationFunc);

            if (timeFunc != null)
            {
                animation = animation.WithTimeFunction(timeFunc);
            }

            animation.ValueChange += valueChangeCallback;
            ((AbstractAction)animation).Done += () => tcs.SetResult(true);

            _activator.Action = animation;
            _activator.Start();

            return tcs.Task;
        }

        /// <summary>
        /// Works like InterpolateAsync for floats, except that timeFunc is always applied.
        /// </summary>
        public Task CustomInterpolationAsync(float time, float from, float to, Action<float> action, Func<float, float, float, float> interpolationFunc, Func<float, float, float, float> timeFunc)
        {
            var tcs = new TaskCompletionSource<bool>();

            var interpolateAction = new InterpolateAction<float>().
                WithParameters(time, from, to, interpolationFunc).
                WithTimeFunction(timeFunc);

            interpolateAction.ValueChange += action;
            ((AbstractAction)interpolateAction).Done += () => tcs.SetResult(true);

            _activator.Action = interpolateAction;
            _activator.Start();

            return tcs.Task;
        }

        /// <summary>
        /// The task completes only through the token, so with a token that is never cancelled, such
        /// as CancellationToken.None, it never completes.
        /// </summary>
        public Task InfiniteDiscreteAnimation(float value, Action<float> valueChangedCallback, CancellationToken token)
        {
            var tcs = new TaskCompletionSource<bool>();

            var discreateAction = new DiscreteAction<float>();
            discreateAction.WithParameters(0, value);

            discreateAction.ValueChange += valueChangedCallback;

            var action = new RepeatAction(discreateAction);

            // Ends the repeating action and completes the task. If the token is already cancelled,
            // Register runs this at once, before the activator is started below.
            token.Register(() =>
            {
                action.End();
                tcs.SetResult(true);
            });

            _activator.Action = action;
            _activator.Start();

            return tcs.Task;
        }
    }
}
