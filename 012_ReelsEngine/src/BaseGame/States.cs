/*
 * Defines the state ids and the extension helpers that drive and query the base game's state
 * machine, plus the slot behavior types that turn a spin into actions. GoTo posts an event naming
 * a target state, while EndActiveState and ActiveStateIs look only at the first entry of the
 * machine's active states. SlotBehaviorFactory takes the action plan builder, sound models and
 * spin configs from its environment and game config and pre-builds one SlotBehavior per registered
 * SlotBehaviorDescription. CreateBehavior then returns that shared instance. Each SlotBehavior
 * bakes in a spin config and sound model, so its three methods need only per-spin reel and line
 * data.
 */
using System;
using System.Collections.Generic;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.BaseGame.SlotBehavior;
using Evtero;
using Evtero.Actions;
using Evtero.Events;

namespace ReelsEngine.BaseGame
{
    /// <summary>
    /// ActiveStateIs compares ids with Equals, so a state's registered id must match one of these
    /// values for the helpers to recognise it.
    /// </summary>
    public static class ReelsStates
    {
        //simple states.
        public static FastString Idle = "Idle";
        public static FastString MakeRequest = "MakeRequest";
        public static FastString Stopping = "Stopping";
        /// <summary>
        /// The id string is "OnSlotStop", not "NextProcess", so anything matching on the text must
        /// use that value.
        /// </summary>
        public static FastString NextProcess = "OnSlotStop";
        public static FastString Stop = "Stop";

        public static FastString RegularSpin = "RegularSpin";
        public static FastString FreeSpin = "FreeSpin";
        public static FastString FreeSpinRecovery = "FreeSpinRecovery";
        public static FastString StartFreeSpin = "StartFreeSpin";
        public static FastString EndFreeSpin = "EndFreeSpin";
        public static FastString AutoSpin = "AutoSpin";
        public static FastString Scatter = "Scatter";
        public static FastString Bonus = "Bonus";
        public static FastString ReSpin = "ReSpin";
        public static FastString ReSpinRecovery = "ReSpinRecovery";
        
        public static FastString StartReSpin = "StartReSpin";
        public static FastString EndReSpin = "EndReSpin";
        public static FastString LastReSpin = "LastReSpin";


        /// <summary>
        /// Does not switch states directly; it posts a ParamEvent carrying the state id, and the
        /// effect depends on how the state machine handles that event.
        /// </summary>
        public static void GoTo(this BaseGameLogic gameLogic, FastString state)
        {
            gameLogic.PostEvent(new ParamEvent<FastString>(state));
        }

        /// <summary>
        /// Casts StateMachine directly to Evtero.States.State, so any other type throws. It also
        /// indexes ActiveStates[0] without checking the count, so at least one active state is
        /// expected. Ending the first active state's enter action lets that state finish early. If
        /// that state has no enter action, the call does nothing.
        /// </summary>
        public static void EndActiveState(this BaseGameLogic gameLogic)
        {
            AbstractIntervalAction action = ((Evtero.States.State)gameLogic.StateMachine).ActiveStates[0].EnterAction;

            if (action != null)
                action.End();
        }

        /// <summary>
        /// Checks the count first, so it returns false rather than throwing when no state is
        /// active. Otherwise only the first active state is compared: with Idle active, passing
        /// ReelsStates.Idle returns true and passing ReelsStates.Stop returns false.
        /// </summary>
        public static bool ActiveStateIs(this BaseGameLogic gameLogic,
            FastString state)
        {
            return ((Evtero.States.State)gameLogic.StateMachine).ActiveStates.Count > 0
                   && ((Evtero.States.State)gameLogic.StateMachine).ActiveStates[0].Id.Equals(state);
        }
    }
}

namespace ReelsEngine.BaseGame.SlotBehavior
{
    /// <summary>
    /// Wraps three action-building delegates around a spin config and sound model fixed at
    /// construction. Each method appends those two stored values to the caller's reels or win lines
    /// and invokes its delegate again on every call, with no caching of the returned action.
    /// </summary>
    public class SlotBehavior : ISlotBehavior
    {
        private Func<ISpinConfig,IReelSoundModel, AbstractIntervalAction> _startSpinFunc;
        private Func<List<List<int>>, ISpinConfig,IReelSoundModel, AbstractIntervalAction> _stopSpinFunc;
        private Func<List<Line>, List<List<int>>, ISpinConfig ,IReelSoundModel, AbstractIntervalAction> _afterSpinFunc;

        /// <summary>
        /// Fixed for the behavior's lifetime; all three methods pass these same two objects to
        /// their delegates.
        /// </summary>
        private ISpinConfig _spinConfig;
        private IReelSoundModel _sounds;

        public SlotBehavior(Func<ISpinConfig, IReelSoundModel, AbstractIntervalAction> startSpinFunc,
                            Func<List<List<int>>, ISpinConfig, IReelSoundModel, AbstractIntervalAction> stopSpinFunc,
                            Func<List<Line>, List<List<int>>, ISpinConfig,IReelSoundModel, AbstractIntervalAction> afterSpinFunc,
                            ISpinConfig spinConfig, IReelSoundModel sounds)
        {
            _startSpinFunc = startSpinFunc;
            _stopSpinFunc = stopSpinFunc;
            _afterSpinFunc = afterSpinFunc;
            _spinConfig = spinConfig;
            _sounds = sounds;
        }

        public AbstractIntervalAction StartSpin()
        {
            return _startSpinFunc.Invoke(_spinConfig,_sounds);
        }

        public AbstractIntervalAction StopSpin(List<List<int>> viewReels)
        {
            return _stopSpinFunc.Invoke(viewReels, _spinConfig,_sounds);
        }

        public AbstractIntervalAction AfterSpin(List<Line> winLines, List<List<int>> viewReels)
        {
            return _afterSpinFunc.Invoke(winLines, viewReels,_spinConfig,_sounds);
        }
    }



    /// <summary>
    /// Defines no Equals or GetHashCode override, so as a dictionary key it matches by reference.
    /// CreateBehavior must receive one of the static instances below, and a newly built instance
    /// with the same two modes is not found.
    /// </summary>
    public class SlotBehaviorDescription
    {
        public SpinBehaviorMode SpinBehavior { get; set; }
        public WildBehaviorMode WildBehavior { get; set; }
       
        /// <summary>
        /// RegularSpinNormalWild and FreeSpinNormalWild are not registered in SlotBehaviorFactory,
        /// so CreateBehavior throws NotSupportedException for them.
        /// </summary>
        public static SlotBehaviorDescription RegularSpinNormalWild = new SlotBehaviorDescription() { SpinBehavior = SpinBehaviorMode.Regular, WildBehavior = WildBehaviorMode.NormalWild };
        public static SlotBehaviorDescription RegularSpinExpandingWild = new SlotBehaviorDescription() { SpinBehavior = SpinBehaviorMode.Regular, WildBehavior = WildBehaviorMode.ExpandingWild };
        
        public static SlotBehaviorDescription FreeSpinNormalWild = new SlotBehaviorDescription() { SpinBehavior = SpinBehaviorMode.Free, WildBehavior = WildBehaviorMode.NormalWild };
        public static SlotBehaviorDescription FreeSpinExpandingWild = new SlotBehaviorDescription() { SpinBehavior = SpinBehaviorMode.Free, WildBehavior = WildBehaviorMode.ExpandingWild };

        public static SlotBehaviorDescription ReSpinNormalWild = new SlotBehaviorDescription() { SpinBehavior = SpinBehaviorMode.ReSpin, WildBehavior = WildBehaviorMode.NormalWild };
        public static SlotBehaviorDescription ReSpinExpandingWild = new SlotBehaviorDescription() { SpinBehavior = SpinBehaviorMode.ReSpin, WildBehavior = WildBehaviorMode.ExpandingWild };

        /// <summary>
        /// Has the same mode values as FreeSpinExpandingWild but is a separate object, so under
        /// reference matching it selects its own registered behavior.
        /// </summary>
        public static SlotBehaviorDescription AutoSpinExpandingWild = new SlotBehaviorDescription() { SpinBehavior = SpinBehaviorMode.Free, WildBehavior = WildBehaviorMode.ExpandingWild };

        public static SlotBehaviorDescription Scatter = new SlotBehaviorDescription() { SpinBehavior = SpinBehaviorMode.Scatter, WildBehavior = WildBehaviorMode.NormalWild };

        public static SlotBehaviorDescription Bonus = new SlotBehaviorDescription() { SpinBehavior = SpinBehaviorMode.Bonus, WildBehavior = WildBehaviorMode.NormalWild };
    }

    /// <summary>
    /// Holds one description per kind of spin; a description becomes a behavior only by being
    /// passed to SlotBehaviorFactory.CreateBehavior.
    /// </summary>
    public class SlotBehaviorDescriptionProvider
    {
        public SlotBehaviorDescription RegularSpinBehaviorDescription { get; set; }
        public SlotBehaviorDescription FreeSpinBehaviorDescription { get; set; }
        public SlotBehaviorDescription ReSpinBehaviorDescription { get; set; }
        public SlotBehaviorDescription AutoSpinBehaviorDescription { get; set; }
        public SlotBehaviorDescription ScatterBehaviorDescription { get; set; }
        public SlotBehaviorDescription BonusBehaviorDescription { get; set; }
    }

    public class SlotBehaviorFactory
    {
        protected GameEnvironment _environmentCreator;
        protected IGameConfig _gameConfig;
        protected BaseActionPlanBuilder _actionPlanBuilder;
        /// <summary>
        /// Keyed by description object identity and filled by RegisterActionPlans.
        /// </summary>
        protected Dictionary<SlotBehaviorDescription, ISlotBehavior> _behaviors;

        /// <summary>
        /// Reads the action plan builder before RegisterActionPlans runs, so the environment must
        /// already hold a BaseActionPlanBuilder. If it does not, the `as` cast yields null, and the
        /// builder's method groups used during registration fail when they are bound.
        /// </summary>
        public SlotBehaviorFactory(GameEnvironment environmentCreator, IGameConfig gameConfig)
        {
            _environmentCreator = environmentCreator;
            _actionPlanBuilder = _environmentCreator.GetActionPlanBuilder<BaseActionPlanBuilder>();
            _gameConfig = gameConfig;

            _behaviors = new Dictionary<SlotBehaviorDescription, ISlotBehavior>();

            RegisterActionPlans();
        }

        /// <summary>
        /// Adapts a five-argument line-animation builder to the four-argument shape SlotBehavior
        /// expects by capturing config. For BuildScatterLineAnimation with config C, calling the
        /// result with (lines, reels, cfg, snd) runs BuildScatterLineAnimation(lines, reels, cfg,
        /// C, snd). C is the value passed in at registration, whereas the start and stop lambdas
        /// re-read _gameConfig.AnticipationConfig on every call.
        /// </summary>
        protected Func<List<Line>, List<List<int>>,ISpinConfig,IReelSoundModel
                , AbstractIntervalAction> ClosureAnticipationConfig(Func<List<Line>,List<List<int>>
                , ISpinConfig
                , IAnticipationConfig,IReelSoundModel
                , AbstractIntervalAction> afterSpin, IAnticipationConfig config)
        {
            return (line, reels ,cfg,snd) => (afterSpin(line,reels, cfg,config,snd));
        }

        /// <summary>
        /// Runs from the constructor, and because the indexer overwrites, calling it again replaces
        /// existing entries. Spin configs and sound models are evaluated once here as SlotBehavior
        /// constructor arguments, so they must be set before the factory is built. Later changes to
        /// them do not reach the stored behaviors.
        /// </summary>
        protected void RegisterActionPlans()
        {
            // Regular spins use anticipation checks on stop, the regular line animation, and the
            // regular spin config and sound model.
            _behaviors[SlotBehaviorDescription.RegularSpinExpandingWild] = new SlotBehavior(
                                                                                            (cfg, snd) => _actionPlanBuilder.
                                                                                                            BuildStartSpinPlan(cfg, snd, _gameConfig.AnticipationConfig),
                                                                                            (viewReels,spinConfig,sounds) => _actionPlanBuilder.
                                                                                                            CheckAnticipationsBehavior(viewReels, _gameConfig.AnticipationConfig,
                                                                                                            spinConfig,sounds), 
                                                                                                            _actionPlanBuilder.BuildRegularLineAnimation,
                                                                                            _gameConfig.RegularSpinConfig,
                                                                                            _environmentCreator.RegularSpinSoundModel
                                                                                            );


            // Free spins stop through StopFreeSpinBehavior instead of the anticipation check and
            // use the free spin line animation, config and sound model.
            _behaviors[SlotBehaviorDescription.FreeSpinExpandingWild] = new SlotBehavior(
                                                                                            (cfg, snd) => _actionPlanBuilder.
                                                                                                          BuildStartSpinPlan(cfg, snd, _gameConfig.AnticipationConfig),
                                                                                            (viewReels, spinConfig, sounds) => _actionPlanBuilder.
                                                                                                           StopFreeSpinBehavior(viewReels, _gameConfig.AnticipationConfig,
                                                                                                           spinConfig, sounds),
                                                                                                           _actionPlanBuilder.BuildFreeSpinsLineAnimation,
                                                                                            _gameConfig.FreeSpinConfig,
                                                                                            _environmentCreator.FreeSpinSoundModel
                                                                                            );

            // Pairs the free spin config with the regular spin sound model and uses the auto spin
            // line animation.
            _behaviors[SlotBehaviorDescription.ReSpinNormalWild] = new SlotBehavior(
                                                                                            (cfg, snd) => _actionPlanBuilder.
                                                                                                            BuildStartSpinPlan(cfg,snd, _gameConfig.AnticipationConfig),
                                                                                            (viewReels, spinConfig, sounds) => _actionPlanBuilder.
                                                                                                            CheckAnticipationsBehavior(viewReels, _gameConfig.AnticipationConfig,
                                                                                                            spinConfig,sounds), 
                                                                                                            _actionPlanBuilder.BuildAutoSpinsLineAnimation,
                                                                                            _gameConfig.FreeSpinConfig,
                                                                                            _environmentCreator.RegularSpinSoundModel
                                                                                            );


            // Uses the same builders and config as ReSpinNormalWild but takes the free spin sound
            // model.
            _behaviors[SlotBehaviorDescription.ReSpinExpandingWild] = new SlotBehavior(
                                                                                            (cfg, snd) => _actionPlanBuilder.
                                                                                                          BuildStartSpinPlan(cfg,snd, _gameConfig.AnticipationConfig),
                                                                                            (viewReels, spinConfig, sounds) => _actionPlanBuilder.
                                                                                                            CheckAnticipationsBehavior(viewReels, _gameConfig.AnticipationConfig,
                                                                                                            spinConfig,sounds),
                                                                                                          _actionPlanBuilder.BuildAutoSpinsLineAnimation,
                                                                                            _gameConfig.FreeSpinConfig,
                                                                                            _environmentCreator.FreeSpinSoundModel
                                                                                            );

            // Uses the same builders, config and sound model as ReSpinExpandingWild but is stored
            // under its own key.
            _behaviors[SlotBehaviorDescription.AutoSpinExpandingWild] = new SlotBehavior(
                                                                                            (cfg, snd) => _actionPlanBuilder.
                                                                                                          BuildStartSpinPlan(cfg,snd, _gameConfig.AnticipationConfig),
                                                                                            (viewReels, spinConfig, sounds) => _actionPlanBuilder.
                                                                                                            CheckAnticipationsBehavior(viewReels, _gameConfig.AnticipationConfig,
                                                                                                            spinConfig,sounds), 
                                                                                                          _actionPlanBuilder.BuildAutoSpinsLineAnimation,
                                                                                            _gameConfig.FreeSpinConfig,
                                                                                            _environmentCreator.FreeSpinSoundModel

                                                                                            );


            // Scatter, and Bonus below, use the regular config and sounds and wrap their
            // five-argument line animations with ClosureAnticipationConfig to fix the anticipation
            // config.
            _behaviors[SlotBehaviorDescription.Scatter] = new SlotBehavior(
                                                                                            (cfg, snd) => _actionPlanBuilder.
                                                                                                          BuildStartSpinPlan(cfg,snd, _gameConfig.AnticipationConfig),
                                                                                            (viewReels, spinConfig, sounds) => _actionPlanBuilder.
                                                                                                            CheckAnticipationsBehavior(viewReels, _gameConfig.AnticipationConfig,
                                                                                                            spinConfig,sounds),
                                                                                                          ClosureAnticipationConfig(_actionPlanBuilder.BuildScatterLineAnimation,_gameConfig.AnticipationConfig),
                                                                                            _gameConfig.RegularSpinConfig,
                                                                                             _environmentCreator.RegularSpinSoundModel
                                                                                            );

            _behaviors[SlotBehaviorDescription.Bonus] = new SlotBehavior(
                                                                                            (cfg, snd) => _actionPlanBuilder.
                                                                                                          BuildStartSpinPlan(cfg,snd, _gameConfig.AnticipationConfig),
                                                                                            (viewReels, spinConfig, sounds) => _actionPlanBuilder.
                                                                                                            CheckAnticipationsBehavior(viewReels, _gameConfig.AnticipationConfig,
                                                                                                            spinConfig,sounds),
                                                                                                          ClosureAnticipationConfig(_actionPlanBuilder.BuildBonusLineAnimation,_gameConfig.AnticipationConfig),
                                                                                                         _gameConfig.RegularSpinConfig,
                                                                                                          _environmentCreator.RegularSpinSoundModel
                                                                                            );

        }

        /// <summary>
        /// Returns the shared instance registered under that exact description object, not a new
        /// behavior, so all callers asking with the same description get the same SlotBehavior. An
        /// unregistered description throws NotSupportedException, and a null one throws from the
        /// dictionary lookup.
        /// </summary>
        public ISlotBehavior CreateBehavior(SlotBehaviorDescription behaviorDescription)
        {
            ISlotBehavior slotBehavior;

            if (_behaviors.TryGetValue(behaviorDescription, out slotBehavior))
                return slotBehavior;

            throw new NotSupportedException("Factory does not contain predefined behavior!");
        }
    }

    /// <summary>
    /// Plain holder of one ready behavior per kind of spin, parallel to the descriptions in
    /// SlotBehaviorDescriptionProvider.
    /// </summary>
    public class SlotBehaviorProvider
    {
        public ISlotBehavior RegularSpinBehavior { get; set; }
        public ISlotBehavior FreeSpinBehavior { get; set; }
        public ISlotBehavior ReSpinBehavior { get; set; }
        public ISlotBehavior AutoSpinBehavior { get; set; }
        public ISlotBehavior ScatterBehavior { get; set; }
        public ISlotBehavior BonusBehavior { get; set; }
    }
}
