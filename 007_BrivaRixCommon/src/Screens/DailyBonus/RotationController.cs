/*
 * Spins a wheel of 15 sectors in three phases: an eased speed-up to 6 degrees per animation step,
 * a constant spin that runs until cancelled, and an eased slow-down that stops with a chosen
 * sector at a fixed orientation. Start runs the first two phases. StopAsync waits for the speed-up
 * to finish, cancels the constant spin and runs the slow-down. Update must be called every frame:
 * it records the frame time that StopAsync uses to size the slow-down, and kicks the lug back
 * whenever a sector edge passes it, raising CollidedWithLug. _currentSpeed is written by the
 * animation callbacks and read by Update.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BrivaRix.Common.Utils;
using Evtero;
using Evtero.Tweeners;
using Slots.Common.Exceptions;


namespace BrivaRix.Common.Screens.DailyBonus
{
    public class RotationController
    {
        private const float MaxLugDeflection = 20.0f;
        private const float LugResistence = 0.1f;
        private const int SectorsCount = 15;
        private const float MaxVelocity = 6.0f;
        private const float AccelerationDuration = 3000.0f;
        private const float MinBreakingTurnoverCount = 3.0f;
        private const float SectorAngle = 360.0f / SectorsCount;
        private const float HalfSectorAngle = SectorAngle / 2.0f;

        /// <summary>
        /// Starts as a no-op delegate so Update can invoke it without a null check, and the event
        /// accessors combine handlers onto it.
        /// </summary>
        private Action _collidedWithLug = () => { };

        private readonly IRotateable _sectorsObject;
        private readonly IRotateable _lugObject;
        private readonly IRotateable _blinkingSectorObject;

        private float _currentSpeed;
        private CancellationTokenSource _cancellationTokenSource;
        private Task _acceleratingTask;
        private Task _decelerationTask;
        private GameTime _currentGameTime;

        public RotationController(IRotateable sectorsObject, IRotateable lugObject, IRotateable blinkingSectorObject)
        {
            _sectorsObject = sectorsObject;
            _lugObject = lugObject;
            _blinkingSectorObject = blinkingSectorObject;
        }

        /// <summary>
        /// The caller cannot await this method. _acceleratingTask is assigned before the first
        /// await, so it is already set when Start returns, which StopAsync depends on.
        /// </summary>
        public async void Start()
        {
            _cancellationTokenSource = new CancellationTokenSource();

            using (var animator = new Animator())
            {
                _acceleratingTask = animator.CustomInterpolationAsync(AccelerationDuration, 0, MaxVelocity,
                                                                      angle =>
                                                                            {
                                                                                _currentSpeed = angle;
                                                                                // The interpolated value is a per-step increment,
                                                                                // not an absolute angle, so the wheel gains 0 to 6
                                                                                // degrees per step, and _currentSpeed mirrors that
                                                                                // step for Update.
                                                                                _sectorsObject.Angle += angle;
                                                                            },
                                                                      MathHelper.LinearInterpolation,
                                                                      Quad.EaseInOnUnitInterval);
                await _acceleratingTask;
            }

            using (var animator = new Animator())
            {
                _currentSpeed = MaxVelocity;
                // Adds 6 degrees per step until StopAsync cancels the token, and Angle keeps
                // growing past 360 meanwhile.
                await animator.InfiniteDiscreteAnimation(MaxVelocity, v => _sectorsObject.Angle += v, _cancellationTokenSource.Token);
            }
        }

        /// <summary>
        /// If Start was never called, _acceleratingTask is null. That NullReferenceException, like
        /// any other inside, is rethrown as an AnalyticException listing which fields are null.
        /// </summary>
        public async Task StopAsync(int sectorToStop)
        {
            try
            {
                await _acceleratingTask;

                _cancellationTokenSource.Cancel();
                _sectorsObject.Angle = _sectorsObject.Angle % 360f;

                float targetOrientation = 360.0f - SectorAngle * sectorToStop;
                // Adding 1080 forces three full extra turns before stopping. For example, with
                // Angle 100 after wrapping and sector 3, the target is 360 - 72 = 288 and
                // requiredAngle is 288 + 1080 - 100 = 1268, so the wheel ends at 1368, which is
                // 288 modulo 360.
                float requiredAngle = targetOrientation + 1080.0f - _sectorsObject.Angle;

                // Falls back to 17 ms when Update has not yet supplied a frame time.
                float elapsedMs = (_currentGameTime != null) ? (float)_currentGameTime.ElapsedTime.TotalMilliseconds : 17f; 
	            float decelerationVelocity = MaxVelocity * 1.0f / elapsedMs;
                // Under uniform deceleration from v to 0, the distance covered is v*t/2, so t =
                // 2*distance/v. For example, 1268 degrees at 6/17 degrees per ms gives about 7185
                // ms, which the next line scales by a fixed factor of about 0.75.
                float decelerationTime = 2.0f * requiredAngle / decelerationVelocity;
                float translatedDecelerationTime = (float)Math.Sqrt(2d) / 1.88562f * decelerationTime;
	
	            using (var animator = new Animator())
	            {
	                // Holds the previous absolute angle so the callback can derive the per-step
	                // speed that Update compares against sector edges.
	                float previousAngle = 0F;
	                _decelerationTask = animator.CustomInterpolationAsync(translatedDecelerationTime,
	                                                                      _sectorsObject.Angle,
	                                                                      requiredAngle + _sectorsObject.Angle, angle =>
	                                                                                                            {
	                                                                                                                _currentSpeed =
	                                                                                                                    angle - previousAngle;
	                                                                                                                previousAngle =
	                                                                                                                    angle;
	                                                                                                                _sectorsObject.Angle =
	                                                                                                                    angle;
	                                                                                                            },
	                                                                      MathHelper.LinearInterpolation,
	                                                                      Quad.EaseOutOnUnitInterval);
	                await _decelerationTask;
	            }
	
	            // With speed at zero, Update stops moving the lug.
	            _currentSpeed = 0;
	            _blinkingSectorObject.Angle = 360.0f - _sectorsObject.Angle;
			}
			catch (NullReferenceException)
			{
				string s = "RotationController StopAsync(int sectorToStop) ";
				if (_cancellationTokenSource == null) s += "_cancellationTokenSource == null; ";
				if (_sectorsObject == null) s += "_sectorsObject == null; ";
				if (_currentGameTime == null) s += "_currentGameTime == null; "; else { var a = _currentGameTime.ElapsedTime; }
				if (_blinkingSectorObject == null) s += "_blinkingSectorObject == null; ";

				throw new AnalyticException(s);
			}
        }

        public void Update(GameTime time)
        {
            _currentGameTime = time;
            if (_currentSpeed > 0)
            {
                // A sector edge lies every 24 degrees, offset by 12. The edge counts as passed if
                // it is within the last step. For example, at speed 6 and Angle 38, (38 - 12) % 24
                // = 2, which is at most 6, so a collision fires.
                if (_sectorsObject.Angle > HalfSectorAngle && (_sectorsObject.Angle - HalfSectorAngle) % SectorAngle <= _currentSpeed)
                {
                    _collidedWithLug();
                    // On a collision the lug jumps to -20 degrees. Otherwise it relaxes by 0.1
                    // degree per ms, so about 1.7 degrees in a 17 ms frame, and reaches rest in
                    // roughly twelve frames.
                    _lugObject.Angle = -MaxLugDeflection;
                }
                else if (_lugObject.Angle < 0)
                    _lugObject.Angle += LugResistence * (float)time.ElapsedTime.TotalMilliseconds;
            }
        }

        /// <summary>
        /// Add and remove use a compare-exchange retry loop. A handler change made by another
        /// thread between the read and the swap makes the exchange fail, and the loop retries on
        /// the new value instead of losing it.
        /// </summary>
        public event Action CollidedWithLug
        {
            add
            {
                Action initial;
                Action computed;
                do
                {
                    initial = _collidedWithLug;
                    computed = (Action) Delegate.Combine(initial, value);
                } while (Interlocked.CompareExchange(ref _collidedWithLug, computed, initial) != initial);
            }
            remove
            {
                Action initial;
                Action computed;
                do
                {
                    initial = _collidedWithLug;
                    computed = (Action)Delegate.Remove(initial, value);
                } while (Interlocked.CompareExchange(ref _collidedWithLug, computed, initial) != initial);
            }
        }
    }
}
