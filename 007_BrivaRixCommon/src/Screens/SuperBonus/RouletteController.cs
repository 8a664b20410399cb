/*
 * Animates a roulette scene with an outer wheel, an inner wheel and a ball, then stops them on
 * sectors chosen by the caller. Run queues the opening phases into one mutable sequence driven by
 * an action activator. Each later step is appended from the completion callback of the one before,
 * so Step1 through Step5 run in order. LaunchBall must come before Stop, because LaunchBall swaps
 * in the completion source that Stop completes. Update supplies the frame time that turns per-tick
 * speeds into millisecond durations, and BallStopped fires when the final ease-out ends.
 */
using System;
using Evtero;
using Evtero.Actions;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;
using BrivaRix.Common.Utils;
using System.Threading.Tasks;

namespace BrivaRix.Common.Screens.SuperBonus
{
    /// <summary>
    /// Owns the activator and the sequence; Reinit rebuilds both so that Run can start a new round.
    /// </summary>
    public class RouletteController : IDisposable
    {
        /// <summary>
        /// Speeds are degrees added per update tick, angles are degrees and durations are
        /// milliseconds.
        /// </summary>
        private const float BALL_LAUNCH_DURATION = 200;
        private const float WHEEL_IDLE_SPEED = 2;
        private const float WHEEL_HIGH_SPEED = 4;
        private const float BALL_IDLE_SPEED = 6;
        private const float BALL_SLOW_DOWN_SPEED = 3;
        private const float BALL_SPEED_UP_SPEED = 2;
        /// <summary>
        /// Target ball angle at the end of Step2, measured from the near-zero angle the ball has
        /// when Step2 starts.
        /// </summary>
        private const float BALL_ON_RIM_SLOW_DOWN_ANGLE = -270;
        private const float BALL_ON_WHEEL_SLOW_DOWN_ANGLE = -30;
        private const float BALL_ON_WHEEL_SPEED_UP_ANGLE = 60;
        private const int MIN_BALL_BREAKING1_TURNOVER_COUNT = 1;

        private const float FINISH_ANGLE = 0;

        /// <summary>
        /// Degree offsets of the window, relative to the outer finish angle, in which Step4 treats
        /// the ball as over its sector.
        /// </summary>
        private const float BALL_OVER_FINISH_SECTOR_CENTER = -10;
        private const float BALL_FINISH_SECTOR_CENTER = -5;

        /// <summary>
        /// Frame time assumed until Update reports a real one, about 60 updates per second.
        /// </summary>
        private const float DEFAULT_UPDATE_INRERVAL = 16.7f;

        private static readonly NLog.Logger Log = NLog.LogManager.GetCurrentClassLogger();

        private readonly SceneObject _root;
        
        private readonly Vector2D _ballOriginalPosition;
        private readonly Vector2D _ballRotationPosition;

        private readonly Roulette _roulette;

        public event Action BallStopped;

        private ActionActivator _activator;
        private MutableSequenceAction _sequence;

        /// <summary>
        /// Set by LaunchBall; it ends the first idle phase of Step1.
        /// </summary>
        private bool _playClicked;

        /// <summary>
        /// Stays null until the task from GetStopInfo completes; the Step1 exit condition waits on
        /// it.
        /// </summary>
        private StopInfo _stopInfo;
        private TaskCompletionSource<StopInfo> _stopInfoTcs = new TaskCompletionSource<StopInfo>();


        /// <summary>
        /// Read by GetDuration and CreateBallJumping when a phase is built, so each phase keeps the
        /// interval seen at its start.
        /// </summary>
        private float _updateInterval = DEFAULT_UPDATE_INRERVAL;


        public RouletteController(SceneObject root, SceneObjectModel bigCircle, SceneObjectModel littleCircle, SceneObjectModel bigShadow, SceneObjectModel centerShadow, SceneObjectModel centerWheel, SceneObjectModel ball, SceneObject soBall, NumericModel ballProgress, Vector2D ballRotationPosition)
		{
            _root = root;

            _roulette = new Roulette(bigCircle, littleCircle, bigShadow, centerShadow, centerWheel, ball, soBall, ballProgress);

            // The rest position is kept for the launch tween and for Reinit.
            _ballOriginalPosition = ball.Position;
            _ballRotationPosition = ballRotationPosition;

            _activator = new ActionActivator(Static.Game);
            _sequence = new MutableSequenceAction();
        }


        public void Run()
        {
            Step1();
        }


        public void LaunchBall()
        {
            // GetStopInfo replaces the completion source here, so a result from a Stop call made
            // before this line would be left on the discarded source.
            WaitForStopInfo();
            _root.PostStateMachineEvent("ball_go");
            _playClicked = true;
        }


        public void Stop(int outerSectorId, int innerSectorId)
        {
            // Sectors are 30 degrees apart and counted backwards: sector 3 gives (360 - 90) % 360
            // = 270, and sector 0 gives 0. SetResult throws if the current source has already
            // completed, so Stop can succeed only once per LaunchBall.
            _stopInfoTcs.SetResult(new StopInfo 
                { 
                    OuterSectorId = outerSectorId, 
                    InnerSectorId = innerSectorId,
                    OuterFinishAngle = (360f - (outerSectorId * 30f)) % 360,
                    InnerFinishAngle = (360f - (innerSectorId * 30f)) % 360
                }
            );
        }

        public void Dispose()
        {
            _activator.Stop();
            BallStopped = null;
        }

        /// <summary>
        /// A null time keeps the previous interval.
        /// </summary>
        public void Update(GameTime time)
        {
	        if (time != null)
	        {
	            _updateInterval = (float)time.ElapsedTime.TotalMilliseconds;
	        }
        }


        /// <summary>
        /// Declared async void so that LaunchBall does not block; the continuation writes _stopInfo
        /// once Stop completes the task.
        /// </summary>
        private async void WaitForStopInfo()
        {
            _stopInfo = await GetStopInfo();
        }


        private Task<StopInfo> GetStopInfo()
        {
            _stopInfoTcs = new TaskCompletionSource<StopInfo>();
            return _stopInfoTcs.Task;
        }


        private void IdleRotation()
        {
            _roulette.OuterAngle += _roulette.OuterSpeed;
            _roulette.InnerAngle += _roulette.InnerSpeed;
            _roulette.BallAngle += _roulette.BallSpeed;
        }


        private void IdleWheelRotation()
        {
            _roulette.OuterAngle += _roulette.OuterSpeed;
            _roulette.InnerAngle += _roulette.InnerSpeed;
        }


        /// <summary>
        /// Moves the ball from its rest position onto the rotation track in 200 ms. Meanwhile the
        /// wheel speed ramps from 2 to 4, with the inner wheel turning the opposite way. When the
        /// move ends, the ball orbits at -6 per tick.
        /// </summary>
        private AbstractIntervalAction CreateLaunchBall()
        {
            var moveBall = new InterpolateAction<Vector2D>()
                .WithParameters(BALL_LAUNCH_DURATION, _ballOriginalPosition, _ballRotationPosition, Vector2D.LinearInterpolation)
                .WithTimeFunction(Tweeners.LinearOnUnitInterval);

            moveBall.ValueChange += p =>
            {
                _roulette.BallPosition = p;
            };

            moveBall.Done += () =>
            {
                _roulette.BallSpeed = -BALL_IDLE_SPEED;
            };

            var wheelSlowDown = new InterpolateAction<float>()
                .WithParameters(BALL_LAUNCH_DURATION, WHEEL_IDLE_SPEED, WHEEL_HIGH_SPEED, MathHelper.LinearInterpolation)
                .WithTimeFunction(Tweeners.LinearOnUnitInterval);

            wheelSlowDown.ValueChange += v =>
            {
                IdleWheelRotation();
                _roulette.OuterSpeed = v;
                _roulette.InnerSpeed = -v;
            };

            return new ParallelAction(wheelSlowDown, moveBall);
        }


        /// <summary>
        /// Bounces the ball progress between 0.8 and 1.0 until finishCondition holds, then settles
        /// it at 0.9. At 16.7 ms, step = -0.1 / ((1000 / 16.7) / 40) ≈ -0.067, so progress moves
        /// about 0.0067 per tick, or 0.4 per second at any frame time.
        /// </summary>
        private ConditionalFuncAction CreateBallJumping(Func<bool> finishCondition)
        {
            var step = -0.1f / ((1000f / _updateInterval) / 40);
            var action = CreateConditionalAction(() =>
                {
                    _roulette.BallProgress += (0.1f * step);

                    if ((_roulette.BallProgress >= 1) || (_roulette.BallProgress <= 0.8f))
                    {
                        step *= -1;
                    }
                }, 
                finishCondition,
                () => _roulette.BallProgress = 0.9f
            );
            return action;
        }


        /// <summary>
        /// Queues three phases: idle spin until play is clicked, the launch, and spinning until the
        /// stop result has arrived and the ball angle is within 2 degrees of zero. When that last
        /// condition holds, Step2 is appended.
        /// </summary>
        private void Step1()
        {
            _roulette.OuterSpeed = WHEEL_IDLE_SPEED;
            _roulette.InnerSpeed = -WHEEL_IDLE_SPEED;

            var idleAction = CreateConditionalAction(IdleRotation, () => _playClicked);
            _sequence.AddAction(idleAction);
            
            var rotationAction = CreateLaunchBall();
            _sequence.AddAction(rotationAction);
            
            var breakBall = CreateConditionalAction(IdleRotation, () => (_stopInfo != null) && Math.Abs(_roulette.BallAngle) < 2, Step2);
            _sequence.AddAction(breakBall);
            
            _activator.Action = _sequence;
            _activator.Start();
        }


        /// <summary>
        /// Slows the ball on the rim from its current speed to -3 per tick while the wheels idle.
        /// Example at 16.7 ms, with the angle near 0 and the speed -6: the distance is -270 and the
        /// duration is 2 * -270 / (-9 / 16.7) ≈ 1002 ms.
        /// </summary>
        private void Step2()
        {
            Log.Debug("Ball slow down on rim. {0}", _roulette);

            var distance = BALL_ON_RIM_SLOW_DOWN_ANGLE - _roulette.BallAngle;
            var duration = GetDuration(distance, _roulette.BallSpeed, -BALL_SLOW_DOWN_SPEED);

            Log.Debug("Ball slow down on rim. SpeedFrom = {0:F1}, SpeedTo = {1:F1}, Distance = {2:F1}, Duration = {3:F1}", _roulette.BallSpeed, -BALL_SLOW_DOWN_SPEED, distance, duration);

            var breakBall = new InterpolateAction<float>()
                .WithParameters(duration, _roulette.BallSpeed, -BALL_SLOW_DOWN_SPEED, MathHelper.LinearInterpolation)
                .WithTimeFunction(Tweeners.LinearOnUnitInterval);

            breakBall.ValueChange += v =>
            {
                _roulette.BallSpeed = v;
                // Adding the interpolated speed each tick makes the covered distance follow the
                // linear ramp that GetDuration assumes.
                _roulette.BallAngle += v;
            };

            var step = new ParallelAction(breakBall, CreateTimedAction(IdleWheelRotation, duration));

            step.Done += Step3;

            _sequence.AddAction(step);
        }


        /// <summary>
        /// Brings the ball to rest over -30 degrees, which takes GetDuration(-30, -3, 0) ≈ 334 ms
        /// at 16.7 ms while progress rises from 0 to 0.45. It then speeds up forward to 2 per tick
        /// over 60 degrees, about 1002 ms, while progress rises to 0.9.
        /// </summary>
        private void Step3()
        {
            Log.Debug("Deceleration. {0}", _roulette);

            var deceleration = GetDuration(BALL_ON_WHEEL_SLOW_DOWN_ANGLE, -BALL_SLOW_DOWN_SPEED, FINISH_ANGLE);
            var speedDown = new InterpolateAction<float>()
                .WithParameters(deceleration, 1, 0, MathHelper.LinearInterpolation)
                .WithTimeFunction(Tweeners.LinearOnUnitInterval);

            speedDown.ValueChange += v =>
            {
                // The angle advances by the previous tick's speed before the new speed is set.
                _roulette.BallAngle += _roulette.BallSpeed;
                _roulette.BallSpeed = -BALL_SLOW_DOWN_SPEED * v;
                _roulette.BallProgress = (1f - v) * 0.45f;
            };

            var speedUpDuration = GetDuration(BALL_ON_WHEEL_SPEED_UP_ANGLE, FINISH_ANGLE, BALL_SPEED_UP_SPEED);
            var speedUp = new InterpolateAction<float>()
                .WithParameters(speedUpDuration, FINISH_ANGLE, 1, MathHelper.LinearInterpolation)
                .WithTimeFunction(Tweeners.LinearOnUnitInterval);

            // Raises the ball angle by a full turn as the forward acceleration begins.
            speedUp.Beginning += () => _roulette.BallAngle += 360;

            speedUp.ValueChange += v =>
            {
                _roulette.BallAngle += _roulette.BallSpeed;
                _roulette.BallSpeed = BALL_SPEED_UP_SPEED * v;
                _roulette.BallProgress = (v + 1) * 0.45f;
            };

            // The wheels idle for the summed duration, so they keep turning through the whole ball
            // sequence.
            var step = new ParallelAction(new SequenceAction(speedDown, speedUp), CreateTimedAction(IdleWheelRotation, deceleration + speedUpDuration));

            step.Done += Step4;

            _root.PostStateMachineEvent("ball_stopping");
            _sequence.AddAction(step);
        }

        /// <summary>
        /// Keeps everything spinning, with the ball bouncing, until the ball angle lies 10 to 5
        /// degrees before the outer finish angle, relative to the outer wheel's rotation. Example:
        /// an outer angle of 100 and a finish of 270 give left = (360 + 100 - 270 - 10) % 360 = 180
        /// and right = 185. Only the idle action calls Step5.
        /// </summary>
        private void Step4()
        {
            Func<bool> finishCondition = () =>
            {
                    var left = (360f + (_roulette.OuterAngle - _stopInfo.OuterFinishAngle + BALL_OVER_FINISH_SECTOR_CENTER)) % 360f;
                    var right = (360f + (_roulette.OuterAngle - _stopInfo.OuterFinishAngle + BALL_FINISH_SECTOR_CENTER)) % 360f;
                    
                    return (left <= _roulette.BallAngle) && (_roulette.BallAngle <= right);
            };
            var idleRotation = CreateConditionalAction(IdleRotation, finishCondition, Step5);
            var  jumpingBall = CreateBallJumping(finishCondition);
            _sequence.AddAction(new ParallelAction(idleRotation, jumpingBall));
        }


        private void Step5()
        {
            Log.Debug("Stop wheel and ball. {0}", _roulette);

            var invertedFinishAngle = (_stopInfo.OuterFinishAngle == 0) ? 0 : 360 - _stopInfo.OuterFinishAngle;
            
            // A forward distance under 180 degrees gets one more turn. Example: a finish of 270
            // inverts to 90, so from an outer angle of 200 the distance is 450 - 200 = 250.
            var outerDistance = (360f + (invertedFinishAngle)) - _roulette.OuterAngle;
            if (outerDistance < 180f)
            {
                outerDistance += 360f;
            }
            
            // The inner wheel turns backwards, so a distance short of -180 degrees gets one more
            // negative turn. Example: a finish of 90 targets -270, and from -100 that gives -170,
            // then -530.
            var targetInnerAngle = (_stopInfo.InnerFinishAngle == 0) ? 0 : _stopInfo.InnerFinishAngle - 360;
            
            var innerDistance = targetInnerAngle - _roulette.InnerAngle;
            if (innerDistance > -180f)
            {
                innerDistance -= 360f;
            }
            
            // Example: from a ball angle of 182, the distance -182 becomes 178.
            var ballDistance = FINISH_ANGLE - _roulette.BallAngle;
            if (ballDistance < 180f)
            {
                ballDistance += 360;
            }
                
            // The shared duration comes from the outer wheel slowing to 0. A quadratic ease-out
            // starts at twice the average speed, which equals the current outer speed, so the
            // outer wheel does not jump. Example: a distance of 250 at speed 4 gives 2 * 250 / (4
            // / 16.7) ≈ 2088 ms.
            var finishTime = GetDuration(outerDistance, _roulette.OuterSpeed, 0f);

            var outerChanger = new InterpolateAction<float>()
                .WithParameters(finishTime, _roulette.OuterAngle, _roulette.OuterAngle + outerDistance, MathHelper.LinearInterpolation)
                .WithTimeFunction(Tweeners.Quad.EaseOutOnUnitInterval);

            outerChanger.ValueChange += a =>
            {
                _roulette.OuterAngle = a;
            };


            var innerChanger = new InterpolateAction<float>()
                .WithParameters(finishTime, _roulette.InnerAngle, _roulette.InnerAngle + innerDistance, MathHelper.LinearInterpolation)
                .WithTimeFunction(Tweeners.Quad.EaseOutOnUnitInterval);

            innerChanger.ValueChange += a =>
            {
                _roulette.InnerAngle = a;
            };

            var ballChanger = new InterpolateAction<float>()
                .WithParameters(finishTime, _roulette.BallAngle, _roulette.BallAngle + ballDistance, MathHelper.LinearInterpolation)
                .WithTimeFunction(Tweeners.Quad.EaseOutOnUnitInterval);

            ballChanger.ValueChange += a =>
            {
                _roulette.BallAngle = a;
            };

            var action = new ParallelAction(outerChanger, innerChanger, ballChanger);
            // Adds only the handlers subscribed to BallStopped at this moment; a null event adds
            // nothing.
            action.Done += BallStopped;

            _root.PostStateMachineEvent("ball_SoundOff");
            _sequence.AddAction(action);
        }


        /// <summary>
        /// Ticks needed at a linearly changing speed are 2 * distance / (speedFrom + speedTo),
        /// multiplied by the interval. Distance and speeds need the same sign for a positive
        /// result, and a zero speed sum yields an infinite or NaN float.
        /// </summary>
        private float GetDuration(float distance, float speedFrom, float speedTo)
        {
            var x = 1f / _updateInterval;
            var result = (2 * distance) / ((speedFrom + speedTo) * x);
            return result;
        }


        /// <summary>
        /// Inverse of GetDuration: the average speed per tick times the number of ticks in
        /// duration.
        /// </summary>
        private float GetDistance(float duration, float speedFrom, float speedTo)
        {
            var x = 1f / _updateInterval;
            var result = 0.5f * duration * ((speedFrom + speedTo) * x);
            return result;
        }


        private TimedAction CreateTimedAction(Action callback, float duration)
        {
            return new TimedAction(new FuncAction(callback, false), duration);
        }


        /// <summary>
        /// The callback runs first on each tick, then the condition is checked; finishCallback runs
        /// on the tick the condition first holds, which is how each step appends the next one.
        /// </summary>
        private ConditionalFuncAction CreateConditionalAction(Action callback, Func<bool> finishCondition, Action finishCallback = null)
        {
            return new ConditionalFuncAction((e, l) =>
            {
                callback();
                var result = finishCondition();
                if (result && (finishCallback != null))
                {
                    finishCallback();
                }
                return result;
            });
        }
        
        /// <summary>
        /// Resets every angle, speed and flag and builds a fresh activator and sequence; Run must
        /// be called again afterwards.
        /// </summary>
        public void Reinit()
        {
            _playClicked = false;

            _stopInfo = null;
            _stopInfoTcs = new TaskCompletionSource<StopInfo>();

            _updateInterval = DEFAULT_UPDATE_INRERVAL;

            _roulette.BallAngle = 0;
            _roulette.BallPosition = _ballOriginalPosition;
            _roulette.ResetParticles();
            _roulette.BallProgress = 0;
            _roulette.BallSpeed = 0;
            _roulette.InnerAngle = 0;
            _roulette.InnerSpeed = 0;
            _roulette.OuterAngle = 0;
            _roulette.OuterSpeed = 0;


            _activator = new ActionActivator(Static.Game);
            _sequence = new MutableSequenceAction();

        }
    }


    /// <summary>
    /// Result passed from Stop: the chosen sector ids and their finish angles in degrees within [0,
    /// 360).
    /// </summary>
    public class StopInfo
    {
        public int OuterSectorId { get; set; }
        public int InnerSectorId { get; set; }
        public float OuterFinishAngle { get; set; }
        public float InnerFinishAngle { get; set; }
    }
}
