using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BrivaRix.Common.Stages.Lobby;
using BrivaRix.Common.Stages.Plugin;
using BrivaRix.Common.Stages.PreLobby;
using BrivaRix.Common.Stages.Slot;
using Evtero;
using NLog;
using Slots.Common;
using Slots.Common.Events;

namespace BrivaRix.Common.Stages
{
    /// <summary>
    /// Runs the stages one at a time. Opening a stage unloads the current one, loads the new one
    /// with the properties its type kept from its last load, starts it and then runs the
    /// transitions between the two; when the stage completes, its result decides which stage
    /// opens next. A stage that another one replaced before it completed leads nowhere.
    /// </summary>
    public class StageManager : IStageManager, IListener<GamePausedEvent>, IListener<GameResumedEvent>
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        private readonly StageFactory _stageFactory;
        private readonly GameSession _gameSession;
        private readonly Dictionary<Type, Dictionary<string, object>> _stageProperties = new Dictionary<Type, Dictionary<string, object>>();
        private StageBase _currentStage;
        private StageParamsBase _currentParameters;

        public StageManager(StageFactory stageFactory, SpecialAssetsSwitcher specialAssetsSwitcher, FeaturesChecker.FeaturesChecker featuresChecker, GameSession gameSession)
        {
            _stageFactory = stageFactory;
            _stageFactory.StageManager = this;
            _gameSession = gameSession;

            // Until the first stage opens, the current stage is one that does nothing.
            var nullStage = new NullStage();
            nullStage.Load(StageParamsBase.Empty, new Dictionary<string, object>());
            _currentStage = nullStage;
            _currentParameters = StageParamsBase.Empty;
        }

        public StageFactory Factory
        {
            get { return _stageFactory; }
        }

        public StageBase CurrentStage
        {
            get { return _currentStage; }
        }

        /// <summary>
        /// True between the game's pause and its resume.
        /// </summary>
        public bool Paused { get; private set; }

        public Task PreLobby(PreLobbyStageParams parameters)
        {
            return Open(_stageFactory.PreLobbyStage(), parameters);
        }

        public Task SlotStage(SlotStageParams parameters)
        {
            return Open(_stageFactory.SlotStage(), parameters);
        }

        private Task PluginStage(PluginStageParams parameters)
        {
            return Open(_stageFactory.PluginStage(), parameters);
        }

        private Task LobbyStage(LobbyStageParams parameters)
        {
            return Open(_stageFactory.LobbyStage(), parameters);
        }

        public void Update(GameTime time)
        {
            _currentStage.Update(time);
        }

        void IListener<GamePausedEvent>.Handle(GamePausedEvent message)
        {
            Paused = true;
            _currentStage.Pause();
        }

        void IListener<GameResumedEvent>.Handle(GameResumedEvent message)
        {
            Paused = false;
            _currentStage.Resume();
        }

        /// <summary>
        /// The returned task ends once the stage runs and the transitions into it are done, not
        /// when the stage completes.
        /// </summary>
        private async Task Open<TParams, TResult>(StageBase<TParams, TResult> stage, TParams parameters)
            where TParams : StageParamsBase
            where TResult : StageResultBase
        {
            var previous = _currentStage;
            Log.Info("Stage {0} -> {1}", previous.GetType().Name, stage.GetType().Name);
            previous.Unload();

            _currentStage = stage;
            _currentParameters = parameters;
            stage.Load(parameters, PropertiesOf(stage));
            GoOnWhenCompleted(stage, stage.Run());

            foreach (var transition in _stageFactory.GetStageTransitions())
            {
                if (transition.Matches(previous, stage))
                {
                    await transition.Run();
                }
            }
        }

        private Dictionary<string, object> PropertiesOf(StageBase stage)
        {
            Dictionary<string, object> properties;
            if (!_stageProperties.TryGetValue(stage.GetType(), out properties))
            {
                properties = new Dictionary<string, object>();
                _stageProperties[stage.GetType()] = properties;
            }
            return properties;
        }

        private async void GoOnWhenCompleted<TResult>(StageBase stage, Task<TResult> run)
            where TResult : StageResultBase
        {
            try
            {
                TResult result = await run;
                if (stage == _currentStage)
                {
                    await OpenNext(stage, result);
                }
            }
            catch (OperationCanceledException)
            {
                // A cancelled stage, or a reconnect that took over while the next one was being
                // prepared: the stage now current goes on.
            }
        }

        private Task OpenNext(StageBase finished, StageResultBase result)
        {
            if (result is PreLobbyStageResult preLobbyResult)
            {
                return AfterPreLobby(preLobbyResult);
            }
            if (result is PrelobbyFailedStageResult failedResult)
            {
                return PreLobby(failedResult.LoadParams);
            }
            if (result is StartSlotStageResult startSlotResult)
            {
                return SlotStage(new SlotStageParams(startSlotResult.GameInfo));
            }
            if (result is StartPluginStageResult startPluginResult)
            {
                return PluginStage(new PluginStageParams(startPluginResult.GameInfo));
            }
            if (result is BackToLobbyPluginStageResult backResult)
            {
                return BackToLobby(finished, backResult);
            }
            if (result is LogoutStageResult logoutResult)
            {
                return PreLobby(ReloginParams(finished, logoutResult));
            }
            throw new NotSupportedException(string.Format("Stage result {0} is not supported", result.GetType()));
        }

        private Task AfterPreLobby(PreLobbyStageResult result)
        {
            var slotTarget = result.Target as SlotStageTargetPath;
            if (slotTarget != null)
            {
                return SlotStage(new SlotStageParams(slotTarget.Game));
            }
            var pluginTarget = result.Target as PluginStageTargetPath;
            if (pluginTarget != null)
            {
                return PluginStage(new PluginStageParams(pluginTarget.Game));
            }
            return LobbyStage(result.ToLobbyParams());
        }

        /// <summary>
        /// A relogin from a game comes back to that game when the game asked for it, else to the
        /// lobby.
        /// </summary>
        private PreLobbyStageParams ReloginParams(StageBase finished, LogoutStageResult result)
        {
            var parameters = new PreLobbyStageParams(result.PreLobbyMode)
            {
                Target = new LobbyStageTargetPath(),
                Preloader = _stageFactory.LobbyPreloader()
            };
            if (result.ReloginTarget == ReloginTarget.Slot)
            {
                if (finished is SlotStage)
                {
                    parameters.Target = new SlotStageTargetPath(((SlotStageParams)_currentParameters).GameInfo);
                    parameters.Preloader = _stageFactory.PluginPreloader();
                }
                else if (finished is PluginStage)
                {
                    parameters.Target = new PluginStageTargetPath(((PluginStageParams)_currentParameters).GameInfo);
                    parameters.Preloader = _stageFactory.PluginPreloader();
                }
            }
            return parameters;
        }

        /// <summary>
        /// The lobby's data is loaded again while the game's screen still shows, behind the
        /// overlay; then the lobby opens where the game asked, in the golden room or not.
        /// </summary>
        private async Task BackToLobby(StageBase finished, BackToLobbyPluginStageResult result)
        {
            var preloader = _stageFactory.LobbyPreloader();
            using (Static.OverlayManager.ShowGlobalOverlay(""))
            {
                await preloader.PreloadAsync(finished.Screen, new Progress<float>());
            }
            if (finished != _currentStage)
            {
                return;
            }

            await LobbyStage(new LobbyStageParams(preloader.UserInfo, preloader.DailyBonus, preloader.GradualBonusInfo,
                preloader.UserBonusesInfo, preloader.InAppMessages, false, false, _gameSession.FacebookRewardCoins,
                result.Scroll, result.GoldenRoom));
        }
    }
}
