/*
 * Hosts one contest sub-panel at a time inside a root SceneObject and forwards updates, init data,
 * closing and back navigation to whichever panel is current. SwitchToState builds a new panel for
 * the requested state and hands it the contest settings stored so far. It then has
 * ContextMarshaller swap the root's children for the new panel on the game's context. The
 * constructor switches to Coming, so a panel exists before any forwarding call.
 */
using BrivaRix.Common.FeaturesChecker;
using Evtero;
using Evtero.Content;
using Evtero.Scene;
using Slots.Common.DeviceInfo;
using Slots.Common.Lobby.Model.Contests;
using Slots.Common.Lobby.Model.Contests.Response;
using Slots.Common.Navigation;
using System;
using BrivaRix.Common.Screens.Contests.Data;

namespace BrivaRix.Common.Screens.Contests
{
    public class ContestPanel : INavigationBackSupport, IDisplayable, IDisposable
    {
        /// <summary>
        /// A social network player who may not join contests sees the login panel while one runs
        /// (LoginSocialNetwork) and the no-running panel after it (ReadySocialNetwork).
        /// </summary>
        public enum State { Coming, Running, Ended, Login, None, LevelLimitation, NoRunning, LoginSocialNetwork = Login, ReadySocialNetwork = NoRunning }

        private readonly IContestPanelEventHandler _eventHandler;
        private readonly FeaturesChecker.FeaturesChecker _featuresChecker;
        private readonly IDeviceInfo _deviceInfo;
        private readonly IContentManager _contentManager;
        private readonly SceneObject _sceneObject;
        /// <summary>
        /// The live sub-panel that every forwarding method calls; a switch that builds a panel
        /// replaces it with a new instance.
        /// </summary>
        private ContestPanelState _state;
        /// <summary>
        /// Starts at None so the equality guard in SwitchToState doesn't skip the constructor's
        /// switch to Coming.
        /// </summary>
        private State _currentState;

        /// <summary>
        /// Null until SetContestSettings runs; a panel receives whatever value is held when it is
        /// switched in, and later calls don't reach an existing panel.
        /// </summary>
        private ContestsSettingsResponse _contestsSettings;

        public SceneObject SceneObject { get { return _sceneObject; } }
        public State CurrentState { get { return _currentState; } }

        public ContestPanel(IContentManager contentManager, IContestPanelEventHandler eventHandler, FeaturesChecker.FeaturesChecker featuresChecker, IDeviceInfo deviceInfo)
        {
            _eventHandler = eventHandler;
            _featuresChecker = featuresChecker;
            _deviceInfo = deviceInfo;
            _contentManager = contentManager;
            _sceneObject = new SceneObject((Game)Static.Game, _contentManager);
            _currentState = State.None;

            SwitchToState(State.Coming);
        }

        public void SetContestSettings(ContestsSettingsResponse contestsSettings)
        {
            _contestsSettings = contestsSettings;
        }

        public void Dispose()
        {
            _sceneObject.Dispose();
            // The panel disposes the content manager it was given as well, so the caller can't use
            // that manager after Dispose.
            _state.Dispose();
            _contentManager.Dispose();
        }

        public void SwitchToState(State state)
        {
            // Asking for the current state does nothing, so the existing panel and the data
            // already given to it survive repeated calls.
            if (_currentState == state) return;

            // LoginSocialNetwork and ReadySocialNetwork share values with Login and NoRunning, so
            // they land in those cases.
            switch (state)
            {
                case State.Coming:
                    _state = new ContestComingPanel(_contentManager, _eventHandler);
                    break;
                case State.NoRunning:
                    _state = new NoRunningContestPanel(_contentManager, _eventHandler);
                    break;
                case State.LevelLimitation:
                    _state = new ContestLevelLimitationPanel(_contentManager, _eventHandler);
                    break;
                case State.Running:
                    _state = new ContestRunningPanel(_contentManager, _eventHandler, _featuresChecker, _deviceInfo);
                    break;
                case State.Ended:
                    _state = new ContestEndedPanel(_contentManager, _eventHandler);
                    break;
                case State.Login:
                    _state = new ContestLoginPanel(_contentManager, _eventHandler);
                    break;
            }

            // Settings are applied before the scene swap, so the panel has them when it is first
            // attached and updated.
            _state.SetSettings(_contestsSettings);

            _currentState = state;
            
            // The scene-graph changes run through ContextMarshaller on the game's context, whereas
            // _state and _currentState have already been updated by this point.
            ContextMarshaller.Marshal((Game)Static.Game, () =>
                {
                    // Destroy mode tears down the previous panel's scene objects rather than just
                    // detaching them.
                    _sceneObject.RemoveAllChildren(ComponentRemoveMode.Destroy);
                    _sceneObject.AddChild(_state.SceneObject);
                    // The root takes the child's size so the host lays this panel out at the size
                    // the new state needs.
                    _sceneObject.Model.Size = _state.SceneObject.Model.Size;
                    // A single update with zero elapsed time, against the root's models, brings
                    // the new panel up to date without waiting for the next frame.
                    _state.SceneObject.Update(new GameTime(TimeSpan.Zero, TimeSpan.Zero), _sceneObject.Model, _sceneObject.ImageModel, null);
                });
        }

        public void Update(GameTime time)
        {
            _state.Update(time);
        }

        public void Init(ContestUserListDto info)
        {
            _state.Init(info);
        }

        public void Update(ContestInfo info)
        {
            _state.Update(info);
        }

        public void Close()
        {
            _state.Close();
        }

        public bool OnNavigateBack()
        {
            return _state.HandleBack();
        }

        public void SwitchToLoginState(long facebookRewardCoins)
        {
            // The cast holds because reaching Login always means a ContestLoginPanel was built,
            // either now or on an earlier switch, so the reward coins land on that panel after its
            // settings are applied.
            SwitchToState(State.Login);
            ((ContestLoginPanel) _state).FacebookRewardCoins = facebookRewardCoins;
        }
    }
}
