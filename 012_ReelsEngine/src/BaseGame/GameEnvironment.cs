/*
 * Serves as a shared container for the pieces of a running reel game. It holds the game and frame
 * pulse given to its constructor, and every other piece (engine, logic, builders, models,
 * renderers, sounds, converter) comes in through public settable properties. It builds nothing
 * itself: whoever assembles the game fills the properties and consumers read them.
 * SlotBehaviorFactory, for example, reads the action plan builder and both sound models in its
 * constructor, so those must be set before that factory is created.
 */
using ReelsEngine.BaseGame.ReelNetAPI;
using System.Collections;
using System.Collections.Generic;
using ReelsEngine.BaseGame.GameStateMachine;
using ReelsEngine.Lines;
using ReelsEngine.ReelsSceneObjects;
using ReelsEngine.BaseGame.SlotBehavior;
using Evtero;

namespace ReelsEngine.BaseGame
{
    public class GameEnvironment
    {
        protected AbstractActionPlanBuilder actionPlanBuilderCreator;
        protected Game game;
        protected IFramePulse _framePulse;

        public GameEnvironment(Game game, IFramePulse framePulse)
        {
            this.game = game;
            _framePulse = framePulse;
        }

        #region Slot Control

        public ReelEngine ReelEngine { get; set; }

        #endregion

        #region Game Logic

        public BaseGameLogic GameLogic { get; set; }

        public AbstractActionPlanBuilder AbstractActionPlanBuilder{get;set;}

        public AbstractGameStateMachine AbstractGameStateMachine{get;set;}

        /// <summary>
        /// Uses an `as` cast, so it returns null instead of throwing when no builder is set or when
        /// the stored builder is not a TActionPlanBuilder.
        /// </summary>
        public TActionPlanBuilder GetActionPlanBuilder<TActionPlanBuilder>() where TActionPlanBuilder : AbstractActionPlanBuilder
        {
            return AbstractActionPlanBuilder as TActionPlanBuilder;
        }

        /// <summary>
        /// Follows the same null-on-mismatch rule as GetActionPlanBuilder.
        /// </summary>
        public TGameStateMachine GetGameStateMachine<TGameStateMachine>() where TGameStateMachine : AbstractGameStateMachine
        {
            return AbstractGameStateMachine as TGameStateMachine;
        }

        public IIconEnumerator IconEnumerator { get; set; }

        public IReelsConfig ReelConfig { get; set; }

        public IReelsIconsObject IconRenderObject { get; set; }

        public IReelsIconsObject AnimIconRenderObject { get; set; }

        public IIconModel IconModel { get; set; }

        public IReelsLinesObject LineRenderObject { get; set; }

        public ILineModel LineModel { get; set; }

        public FastString AnimationName { get; set; }

        public IList<IReelAnimationActivator> AnticipatorActivator { get; set; }

        public IReelAnimationActivator WildActivator { get; set; }

        /// <summary>
        /// SlotBehaviorFactory passes these two sound models into its behaviors when it is
        /// constructed, so replacing them later does not reach behaviors already built.
        /// </summary>
        public IReelSoundModel RegularSpinSoundModel { get; set; }

        public IReelSoundModel FreeSpinSoundModel { get; set; }

        public SlotBehaviorDescriptionProvider BehaviorDescriptionProvider { get; set; }

        public IReelAnimationActivator FeatureActivator { get; set; }
        #endregion

        public ResponseConverter ResponseConverter { get; set; }
    }
}
