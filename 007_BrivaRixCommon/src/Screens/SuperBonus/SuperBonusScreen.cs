/*
 * Drives a two-ring roulette bonus screen: it fills the ring sectors with prize amounts and
 * multipliers, spins a ball through a RouletteController, and moves a loaded scene through named
 * state-machine events for each phase (first spin, waiting, spin again, recovery, collect). Button
 * handlers raise the public events, and the owner answers by calling the ISuperBonusScreen
 * methods, such as FinishWithSegment to land the ball or GoToSBRPurchaseState to offer a respin.
 * The owner must call Update every frame to animate the wheel, and Dispose stops that.
 * _ignoreBackButton and _isCanceled are shared between the click handlers, back navigation and
 * Update.
 */
using System;
using BrivaRix.Common.Screens.Popups;
using BrivaRix.Common.Stages.Lobby.SuperBonus;
using BrivaRix.Common.Utils;
using Evtero;
using Evtero.Content;
using Evtero.Input;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;
using Evtero.States;
using NLog;
using Slots.Common.Lobby.Model.Bonus;
using Slots.Common.Utils;

namespace BrivaRix.Common.Screens.SuperBonus
{
  /// <summary>
  /// Screen bound to the GradualBonus scene; all visuals, sounds and transitions are triggered by
  /// posting the ids in States to the scene, lamp, button or sound state machines.
  /// </summary>
  [SceneResource( "GradualBonus/scene.object", ScreenConstructor.SharedCM )]
  public sealed class SuperBonusScreen : Screen, ISuperBonusScreen
  {
    #region States

    /// <summary>
    /// Ids of state-machine events and states defined in the scene resource; each one is only
    /// meaningful on the object it is posted to (the scene, _lamps, _collectBtn or _winSounds).
    /// </summary>
    private static class States
    {
      /// <summary>
      /// Used both to start the collect coin animation and to find the state whose Exited event
      /// completes a collect.
      /// </summary>
      public static readonly FastString COINS_ANIMATION = FastString.Make( "collect_anim" );
      public static readonly FastString FIRST_SUPER_BONUS = FastString.Make( "spin_1" );
      public static readonly FastString RESPIN_SUPER_BONUS = FastString.Make( "spin_2" );
      public static readonly FastString RECOVERY_RESPIN_SUPER_BONUS = FastString.Make( "recover" );

      public static readonly FastString PLAY_HIDE = FastString.Make( "play_disappear" );

      public static readonly FastString SPIN_AGAIN_SHOW = FastString.Make( "spin_again_appear" );
      public static readonly FastString SPIN_AGAIN_HIDE = FastString.Make( "spin_again_disappear" );

      public static readonly FastString ALMOST_THERE_SHOW = FastString.Make( "almost_appear" );
      public static readonly FastString ALMOST_THERE_HIDE = FastString.Make( "almost_disappear" );

      public static readonly FastString SPIN_NOW_SHOW = FastString.Make( "spin_now_appear" );
      public static readonly FastString SPIN_NOW_HIDE = FastString.Make( "spin_now_disappear" );

      public static readonly FastString SPIN_NOW_RECOVERY_SHOW = FastString.Make( "spin_now_recovery_appear" );

      public static readonly FastString COLLECT_NORMAL_SHOW = FastString.Make( "collect_appear_normal" );
      public static readonly FastString COLLECT_NORMAL_HIDE = FastString.Make( "collect_disappear_normal" );

      public static readonly FastString COLLECT_RESPIN_SHOW = FastString.Make( "collect_appear_respin" );

      public static readonly FastString DISABLE_SCENE_OBJECT = FastString.Make( "dis" );
      public static readonly FastString INIT_SCENE_OBJECT = FastString.Make( "init" );

      public static readonly FastString LAMPS_MODE_2 = FastString.Make( "Mode2" );
      public static readonly FastString LAMPS_MODE_3 = FastString.Make( "Mode3" );
      public static readonly FastString LAMPS_MODE_4 = FastString.Make( "Mode4" );

      public static readonly FastString BALL_STOP = FastString.Make( "ball_stop" );
      public static readonly FastString BALL_HIDE = FastString.Make( "ball_hide" );
      public static readonly FastString SECTOR_GLOW_HIDE = FastString.Make( "sector_glow_hide" );

      public static readonly FastString START_SUPER_BONUS_MUSIC = FastString.Make( "PlayBgMusic" );
      public static readonly FastString STOP_SUPER_BONUS_MUSIC = FastString.Make( "StopBgMusic" );

      public static readonly FastString START_RESPIN_SUPER_BONUS_MUSIC = FastString.Make( "PlaySbrMusic" );

      public static readonly FastString WIN_SOUND_NORMAL = FastString.Make( "ball_stop_win1" );
      public static readonly FastString WIN_SOUND_RESPIN = FastString.Make( "ball_stop_win2" );

      public static readonly FastString INTRO_SOUND = FastString.Make( "intro_sound" );
    }

    /// <summary>
    /// Shared logger for all instances.
    /// </summary>
    private static readonly Logger LOG = LogManager.GetCurrentClassLogger();

    #endregion States

    #region Fields

    /// <summary>
    /// Created in OnInitialized; null until then, which Update checks for.
    /// </summary>
    private RouletteController _rouletteController;
    /// <summary>
    /// Set by Dispose; afterwards Update no longer ticks the wheel and collect clicks do nothing
    /// past disabling the controls.
    /// </summary>
    private bool _isCanceled;
    /// <summary>
    /// True from a spin start until the collect coin animation ends, so back navigation cannot
    /// cancel mid-spin.
    /// </summary>
    private bool _ignoreBackButton;
    private readonly bool _isSharingEnabled;
    /// <summary>
    /// Checkbox value captured at the moment Collect is pressed and reported once the coin
    /// animation finishes.
    /// </summary>
    private bool _shareFlag;
    /// <summary>
    /// Positions captured in OnInitialized and passed back to ChangeCoinPosition every time a
    /// result is shown.
    /// </summary>
    private Vector2D _caesarCoinOriginalPoint;
    private Vector2D _winUpCaesarCoinOriginalPosition;

    #endregion Fields

    #region Events

    /// <summary>
    /// Canceled and CollectClicked start with empty handlers so they can be raised without a null
    /// check; the other events are checked before raising.
    /// </summary>
    public event Action Canceled = () => { };
    public event Action PlayClicked;
    public event Action<bool> CollectClicked = delegate { };
    public event Action NoThanksClicked;
    public event Action SpinAgainClicked;
    public event Action SpinNowClicked;
    public event Action CloseClicked;
    public event Action BallStopped;

    #endregion Events

    #region Constructors

    /// <summary>
    /// Sharing starts enabled or disabled according to isSharingEnabled.
    /// </summary>
    public SuperBonusScreen( IHierarchicContentManager commonContentManager,
                             bool isSharingEnabled )
      : base( "GradualBonus", "scene.object", commonContentManager )
    {
      _isSharingEnabled = isSharingEnabled;
    }

    /// <summary>
    /// Leaves _isSharingEnabled false, so the share checkbox starts unchecked.
    /// </summary>
    public SuperBonusScreen( IContentManager popupContentManager )
      : base( popupContentManager, "scene.object" )
    {
    }

    #endregion Constructors

    #region Override Screen

    protected override bool PreserveAspectRation
    {
      get { return true; }
    }

    protected override void OnInitialized()
    {
      base.OnInitialized();

      // Stored before anything changes them, so later results start from the layout positions of
      // the scene.
      _caesarCoinOriginalPoint = _caesarCoin.Model.Position;
      _winUpCaesarCoinOriginalPosition = _winUpCaesarCoin.Model.Position;

      #region AbstractButtons Click Listeners

      _playBtn.Clicked += OnPlayBtnClicked;
      _spinNowButton.Clicked += OnSpinNowButtonClicked;
      _spinAgainButton.Clicked += OnSpinAgainButtonClicked;
      _noThanksButton.Clicked += OnNoThanksButtonClicked;
      _closeButton.Clicked += OnCloseButtonClicked;
      _collectBtn.Clicked += OnCollectBtnClicked;

      #endregion AbstractButtons Click Listeners

      // A collect is only reported when the coin animation state exits, not on the click itself.
      _collectBtn.StateMachine.FindStateById( States.COINS_ANIMATION ).Exited += CoinsAnimationDone;

      _shareCheckbox.Down = _isSharingEnabled;

      _sceneObject.PostStateMachineEvent( States.FIRST_SUPER_BONUS );

      _sceneObject.PostStateMachineEvent( States.INTRO_SOUND );

      // The controller gets the wheel parts plus the ball's target position; Run starts it before
      // any ball is launched.
      _rouletteController = new RouletteController( _sceneObject,
                                                  _bigCircle.Model,
                                                  _littleCircle.Model,
                                                  _shadow.Model,
                                                  _centerWheelShadow.Model,
                                                  _centerWheel.Model,
                                                  _ball.Model,
                                                  _ball,
                                                  _ball.Numeric,
                                                  _ballPosition.Model.Position );

      _rouletteController.BallStopped += OnBallStopped;
      _rouletteController.Run();

      // display mobile resolution bug fix
      var mobileResolution = new Size( 2048, 1440 );
      // Only an exact 2048x1440 screen resets the scene scale to 1,1; any other size keeps the
      // scale the scene already has.
      if ( Static.DeviceScreen.ScreenSize.Equals( mobileResolution ) )
      {
        _sceneObject.Model.Scale = new Vector2D( 1f, 1f );
      }
    }

    /// <summary>
    /// Relays the controller's stop to subscribers of BallStopped, if there are any.
    /// </summary>
    private void OnBallStopped()
    {
      if ( BallStopped != null )
      {
        BallStopped();
      }
    }

    protected override void Dispose( bool disposing )
    {
      // Set before base disposal so a later Update or collect click sees the screen as gone.
      _isCanceled = true;

      LOG.Debug( "Disposed" );

      base.Dispose( disposing );
    }

    /// <summary>
    /// Always returns true, so the back press is handled here; Canceled is raised only while no
    /// spin is in progress.
    /// </summary>
    public override bool OnNavigateBack()
    {
      if ( !_ignoreBackButton )
      {
        Canceled();
      }

      return true;
    }

    /// <summary>
    /// Ticks the wheel animation with the frame time; does nothing before OnInitialized or after
    /// Dispose.
    /// </summary>
    public void Update( GameTime time )
    {
      if ( _isCanceled
           || _rouletteController == null )
      {
        return;
      }
      _rouletteController.Update( time );
    }

    #endregion Override Screen

    #region Implement ISuperBonusScreen

    #region State Machine Handlers

    /// <summary>
    /// Async void: callers cannot await it and it returns at the first await; the almost-there
    /// banner appears only after the spin-again banner has finished hiding.
    /// </summary>
    public async void GoToOneMinuteDelayState()
    {
      await _sceneObject.PostStateMachineEventAsync( States.SPIN_AGAIN_HIDE );
      await _sceneObject.PostStateMachineEventAsync( States.ALMOST_THERE_SHOW );
    }

    /**
     * one minute end state:
     * - spin_again_appear
     * - almost_there_disappear
     */

    public async void GoToSpinAgainShowState()
    {
      // Hides the almost-there banner fully before showing spin-again.
      await _sceneObject.PostStateMachineEventAsync( States.ALMOST_THERE_HIDE );
      await _sceneObject.PostStateMachineEventAsync( States.SPIN_AGAIN_SHOW );
    }

    /**
     * sbr recovery state:
     * - recovery_sbr_ route
     * - start new recovery track music
     */

    public void GoToSBRecoveryState()
    {
      // Posts the recovery route and its music, shows the recovery spin-now banner, and puts the
      // lamps into Mode2 without waiting for any transition.
      _sceneObject.PostStateMachineEvent( States.RECOVERY_RESPIN_SUPER_BONUS );
      _sceneObject.PostStateMachineEvent( States.START_RESPIN_SUPER_BONUS_MUSIC );

      _sceneObject.PostStateMachineEvent( States.SPIN_NOW_RECOVERY_SHOW );

      _lamps.PostStateMachineEvent( States.LAMPS_MODE_2 );
    }

    public async void GoToSuperBonusSpinNowState()
    {
      // _closeButton.Visible decides which banner is hidden: visible posts ALMOST_THERE_HIDE,
      // otherwise SPIN_AGAIN_HIDE; SPIN_NOW_SHOW follows once that hide completes.
      if ( _closeButton.Visible )
      {
        await _sceneObject.PostStateMachineEventAsync( States.ALMOST_THERE_HIDE );
      }
      else
      {
        await _sceneObject.PostStateMachineEventAsync( States.SPIN_AGAIN_HIDE );
      }

      await _sceneObject.PostStateMachineEventAsync( States.SPIN_NOW_SHOW );
    }

    #endregion State Machine Handlers

    public async void StopBallNormal()
    {
      // The ball stop is posted without waiting; the win sound, hiding Play and showing Collect
      // then run one after another, and the music starts last.
      _sceneObject.PostStateMachineEvent( States.BALL_STOP );
      await _winSounds.PostStateMachineEventAsync( States.WIN_SOUND_NORMAL );
      await _sceneObject.PostStateMachineEventAsync( States.PLAY_HIDE );
      await _sceneObject.PostStateMachineEventAsync( States.COLLECT_NORMAL_SHOW );
      _sceneObject.PostStateMachineEvent( States.START_SUPER_BONUS_MUSIC );
    }

    public async void StopBallRespin()
    {
      // Respin variant: lamps go to Mode3, and the spin-now banner is hidden instead of Play
      // before the respin collect view appears.
      _sceneObject.PostStateMachineEvent( States.BALL_STOP );
      _lamps.PostStateMachineEvent( States.LAMPS_MODE_3 );
      await _winSounds.PostStateMachineEventAsync( States.WIN_SOUND_RESPIN );
      await _sceneObject.PostStateMachineEventAsync( States.SPIN_NOW_HIDE );
      await _sceneObject.PostStateMachineEventAsync( States.COLLECT_RESPIN_SHOW );
    }

    public void Show( SuperBonusInfoResponse superBonusInfoResponse )
    {
      // A null response or null megaBonus leaves the sector texts unchanged.
      if ( superBonusInfoResponse == null
           || superBonusInfoResponse.megaBonus == null )
      {
        return;
      }

      var megaBonus = superBonusInfoResponse.megaBonus;

      // At most 12 sectors per ring are filled: with 15 segments only Sector0 to Sector11 are set,
      // and with 5 segments Sector5 to Sector11 keep the text they already had.
      int maxSegments = Math.Min( megaBonus.segments.Count, 12 );
      for ( int i = 0; i < maxSegments; i++ )
      {
        // Each amount is cast to long, which drops any fraction, before it is shortened for
        // display.
        _bigCircle.FindById< TextSceneObject >( FastString.Make( "Sector" + i ) ).Text = ( (long)megaBonus.segments[ i ] ).ToShortenedString( 3, 1, "#,0.#" );
      }

      int maxMultipliers = Math.Min( megaBonus.multipliers.Count, 12 );
      for ( int i = 0; i < maxMultipliers; i++ )
      {
        // Multipliers use "F0", so there are no decimals; for example 3 shows as "X3".
        _littleCircle.FindById< TextSceneObject >( FastString.Make( "Sector" + i ) ).Text = "X" + megaBonus.multipliers[ i ].ToString( "F0" );
      }
    }

    /// <summary>
    /// Writes the formula as amount, " X ", multiplier, " = ", total, then stops the wheel on the
    /// given amount and multiplier segments; BallStopped is raised later by the controller, not
    /// here.
    /// </summary>
    public void FinishWithSegment( SuperBonusWinInfo winInfo )
    {
      string amountString = winInfo.TotalWinAmount.ToCommaSeparatedString();
      string formula = string.Format( "{0} X {1} = {2}", winInfo.Amount.ToCommaSeparatedString(), winInfo.Multiplier, amountString );

      _formulaText.Text = formula;
      // The total is shown with two leading spaces before ChangeCoinPosition places the coin
      // against this text.
      _resultText.Text = "  " + amountString;

      ChangeCoinPosition( _caesarCoin, _caesarCoinOriginalPoint, _resultText );

      _rouletteController.Stop( winInfo.AmountSegmentId, winInfo.MultiplierSegmentId );
    }

    /// <summary>
    /// Async void; the steps before the first await run in the caller's frame, including resetting
    /// and restarting the wheel.
    /// </summary>
    public async void GoToSBRPurchaseState( double maxWin, double sbrPrice, bool statusPointsVisible, int statusPoints )
    {
      _winUpResultText.Text = "  " + maxWin.ToCommaSeparatedString();

      // The current button text is used as the format template, so after the first call it no
      // longer holds the placeholder and a later price would not be filled in.
      _spinAgainButtonText.Text = string.Format( _spinAgainButtonText.Text, sbrPrice );

      if ( statusPointsVisible )
      {
        // Same template rule as the button text; with statusPointsVisible false the text is
        // cleared instead.
        _statusPointsText.Text = string.Format( _statusPointsText.Text, statusPoints );
      }
      else
      {
        _statusPointsText.Text = string.Empty;
      }

      ChangeCoinPosition( _winUpCaesarCoin, _winUpCaesarCoinOriginalPosition, _winUpResultText );

      // The old ball and sector glow are hidden before Reinit and Run bring the wheel back to
      // spinning.
      _sceneObject.PostStateMachineEvent( States.BALL_HIDE );
      _sceneObject.PostStateMachineEvent( States.SECTOR_GLOW_HIDE );

      _rouletteController.Reinit();
      _rouletteController.Run();

      // The respin route, its music and the spin-again banner are posted only after the normal
      // collect view has finished hiding.
      await _sceneObject.PostStateMachineEventAsync( States.COLLECT_NORMAL_HIDE );

      _sceneObject.PostStateMachineEvent( States.STOP_SUPER_BONUS_MUSIC );
      _sceneObject.PostStateMachineEvent( States.RESPIN_SUPER_BONUS );
      _sceneObject.PostStateMachineEvent( States.START_RESPIN_SUPER_BONUS_MUSIC );

      _sceneObject.PostStateMachineEvent( States.SPIN_AGAIN_SHOW );

      await _lamps.PostStateMachineEventAsync( States.LAMPS_MODE_2 );

      // Status point visibility is applied only after the lamps reach Mode2.
      _statusPointsText.Visible = statusPointsVisible;
    }

    #endregion Implement ISuperBonusScreen

    #region AbstractButton click harlers

    /// <summary>
    /// Play and Spin Now share one start path and differ only in the button and the event raised.
    /// </summary>
    private void OnPlayBtnClicked()
    {
      StartSpinButtonClicked( _playBtn, PlayClicked );
    }

    private void OnSpinNowButtonClicked()
    {
      StartSpinButtonClicked( _spinNowButton, SpinNowClicked );
    }

    /// <summary>
    /// Locks back navigation, disables the pressed button, enables Collect and the share checkbox,
    /// sets the lamps to Mode4 and launches the ball before the owner is notified.
    /// </summary>
    private void StartSpinButtonClicked( Button button, Action screenAction )
    {
      _ignoreBackButton = true;

      button.IsTouchable = false;
      button.PostStateMachineEvent( States.DISABLE_SCENE_OBJECT );

      _collectBtn.IsTouchable = true;
      _collectBtn.PostStateMachineEvent( States.INIT_SCENE_OBJECT );

      _shareCheckbox.IsTouchable = true;

      _lamps.PostStateMachineEvent( States.LAMPS_MODE_4 );

      _rouletteController.LaunchBall();

      if ( screenAction != null )
      {
        screenAction();
      }
    }

    private void OnCollectBtnClicked()
    {
      // Controls are disabled before the canceled check, so even after Dispose a second press
      // cannot start the animation.
      _collectBtn.IsTouchable = false;
      _shareCheckbox.IsTouchable = false;

      if ( _isCanceled )
      {
        return;
      }

      // The share choice is captured here, and the checkbox is already untouchable, so the value
      // reported later matches what was shown at the press.
      _shareFlag = _shareCheckbox.Down;
      _collectBtn.PostStateMachineEvent( States.COINS_ANIMATION );
    }

    private void OnSpinAgainButtonClicked()
    {
      if ( SpinAgainClicked != null )
      {
        SpinAgainClicked();
      }
    }

    private void OnNoThanksButtonClicked()
    {
      if ( NoThanksClicked != null )
      {
        NoThanksClicked();
      }
    }

    /// <summary>
    /// Runs when the coin animation state exits; it reports the collect and then allows back
    /// navigation again.
    /// </summary>
    private void CoinsAnimationDone()
    {
      CollectClicked( _shareFlag );
      _ignoreBackButton = false;
    }

    private void OnCloseButtonClicked()
    {
      if ( CloseClicked != null )
      {
        CloseClicked();
      }
    }

    #endregion AbstractButton click harlers

    /// <summary>
    /// Resolves each scene object by its id in the scene file; OnInitialized reads these fields, so
    /// it relies on this having run first.
    /// </summary>
    protected override void InitializeComponents()
    {
      base.InitializeComponents();

      _centerWheel = _sceneObject.FindById< SpriteSceneObject >( FastString.Make( "CenterWheel" ) );
      _centerWheelShadow = _sceneObject.FindById< SpriteSceneObject >( FastString.Make( "CenterWheelShadow" ) );
      _collectBtn = _sceneObject.FindById< Button >( FastString.Make( "CollectBtn" ) );
      _resultText = _sceneObject.FindById< TextSceneObject >( FastString.Make( "ResultText" ) );
      _formulaText = _sceneObject.FindById< TextSceneObject >( FastString.Make( "FormulaText" ) );
      _caesarCoin = _sceneObject.FindById< SceneObject >( FastString.Make( "caesarCoin" ) );
      _winUpResultText = _sceneObject.FindById< TextSceneObject >( FastString.Make( "WinUpResultText" ) );
      _winUpCaesarCoin = _sceneObject.FindById< SceneObject >( FastString.Make( "caesarCoinWinUp" ) );
      _shareCheckbox = _sceneObject.FindById< CheckBox >( FastString.Make( "ShareCheckbox" ) );
      _playBtn = _sceneObject.FindById< Button >( FastString.Make( "PlayBtn" ) );
      _spinNowButton = _sceneObject.FindById< Button >( FastString.Make( "SpinNowBtn" ) );
      _ballPosition = _sceneObject.FindById< SceneObject >( FastString.Make( "BallPosition" ) );
      _ball = _sceneObject.FindById< ProgressBar >( FastString.Make( "Ball" ) );
      _littleCircle = _sceneObject.FindById< SceneObject >( FastString.Make( "LittleCircle" ) );
      _bigCircle = _sceneObject.FindById< SceneObject >( FastString.Make( "BigCircle" ) );
      _shadow = _sceneObject.FindById< SpriteSceneObject >( FastString.Make( "Shadow" ) );
      _lamps = _sceneObject.FindById< SceneObject >( FastString.Make( "lamps" ) );
      _spinAgainButton = _sceneObject.FindById< Button >( FastString.Make( "AgainBtn" ) );
      _spinAgainButtonText = _sceneObject.FindById< TextSceneObject >( FastString.Make( "SpineAgainBtnTxt" ) );
      _noThanksButton = _sceneObject.FindById< Button >( FastString.Make( "NoThanksBtn" ) );
      _statusPointsText = _sceneObject.FindById< TextSceneObject >( FastString.Make( "StatusPointsTxt" ) );
      _closeButton = _sceneObject.FindById< Button >( FastString.Make( "CloseBtn" ) );
      _winSounds = _sceneObject.FindById< SceneObject >( FastString.Make( "BallStopWinSounds" ) );
    }

    #region Dependecy Injection Components

    /// <summary>
    /// Filled only by InitializeComponents.
    /// </summary>
    private SpriteSceneObject _centerWheel;
    private SpriteSceneObject _centerWheelShadow;
    private Button _collectBtn;
    private SceneObject _caesarCoin;
    private TextSceneObject _resultText;
    private TextSceneObject _formulaText;
    private CheckBox _shareCheckbox;
    private Button _playBtn;
    private SceneObject _ballPosition;
    private ProgressBar _ball;
    private SceneObject _littleCircle;
    private SceneObject _bigCircle;
    private SpriteSceneObject _shadow;
    private SceneObject _lamps;
    private Button _spinAgainButton;
    private TextSceneObject _spinAgainButtonText;
    private Button _noThanksButton;
    private TextSceneObject _statusPointsText;
    private Button _spinNowButton;
    private Button _closeButton;
    private TextSceneObject _winUpResultText;
    private SceneObject _winUpCaesarCoin;
    private SceneObject _winSounds;

    #endregion Dependecy Injection Components
  }
}
