/*
 * Drives a roulette wheel built from existing scene models through angle, position and progress
 * properties. Setting the outer angle turns the big circle and its shadow together. Setting the
 * inner angle turns the little circle, the center wheel and the center shadow together. The speed
 * fields are held for callers to use and are only read here by ToString.
 */
using Evtero.SceneV2;
using Evtero.Scene;
using Evtero;
using Evtero.SceneV2.Widgets;

namespace BrivaRix.Common.Screens.SuperBonus
{
  public class Roulette
  {
    private readonly SceneObjectModel _bigCircle;
    private readonly SceneObjectModel _littleCircle;
    private readonly SceneObjectModel _bigShadow;
    private readonly SceneObjectModel _centerShadow;
    private readonly SceneObjectModel _centerWheel;
    private readonly SceneObjectModel _ball;
    /// <summary>
    /// First particle object found under the ball's scene object, or null if there is none;
    /// ResetParticles checks for null.
    /// </summary>
    private readonly ParticleSceneObject _ballParticles;

    private readonly NumericModel _ballProgress;

    public float OuterSpeed;
    public float InnerSpeed;
    public float BallSpeed;

    public Roulette(SceneObjectModel bigCircle, SceneObjectModel littleCircle, SceneObjectModel bigShadow, SceneObjectModel centerShadow, 
      SceneObjectModel centerWheel, SceneObjectModel ball, SceneObject soBall,
      NumericModel ballProgress)
    {
      _bigCircle = bigCircle;
      _littleCircle = littleCircle;
      _bigShadow = bigShadow;
      _centerShadow = centerShadow;
      _centerWheel = centerWheel;
      _ball = ball;

      var particles = soBall.FindByType<ParticleSceneObject>();
      if (particles.Count > 0)
      {
        _ballParticles = particles[0];
      }
      _ballProgress = ballProgress;
    }

    public float OuterAngle
    {
      get { return _bigCircle.Angle; }
      set
      {
        // C# float remainder keeps the sign of the input, so 725 becomes 5 and -30 stays -30; the
        // getter returns this wrapped value.
        _bigCircle.Angle = value % 360.0f;
        _bigShadow.Angle = value % 360.0f;
      }
    }

    public float InnerAngle
    {
      get { return _littleCircle.Angle; }
      set
      {
        // All three inner parts get the same wrapped angle, so they stay aligned.
        _littleCircle.Angle = value % 360.0f;
        _centerWheel.Angle = value % 360.0f;
        _centerShadow.Angle = value % 360.0f;
      }
    }

    public float BallAngle
    {
      get { return _ball.Angle; }
      set { _ball.Angle = value % 360.0f; }
    }

    public Vector2D BallPosition
    {
      get { return _ball.Position; }
      set { _ball.Position = value; }
    }

    public float BallProgress
    {
      get { return _ballProgress.Value; }
      // Writes go straight to the shared NumericModel, so anything bound to it sees the new value.
      set { _ballProgress.Value = value; }
    }

    public void ResetParticles()
    {
      if (_ballParticles != null)
      {
        // Moves the emitter back to its local origin and recomputes its world parameters before
        // Reset, so the reset takes effect at that origin.
        _ballParticles.Model.Position = default(Vector2D);
        _ballParticles.Model.CalculateWorldParams(null);
        _ballParticles.Reset();
      }
    }

    public override string ToString()
    {
      // Each value is shown with one decimal place.
      return string.Format(
        "Roulette [OuterAngle = {0:F1}, InnerAngle = {1:F1}, BallAngle = {2:F1}, BallProgress = {3:F1}, OuterSpeed = {4:F1}, InnerSpeed = {5:F1}, BallSpeed = {6:F1}]",
        OuterAngle, InnerAngle, BallAngle, BallProgress, OuterSpeed, InnerSpeed, BallSpeed);
    }
  }
}
