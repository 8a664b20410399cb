/*
 * Runs a one-shot prize pick on a modal screen. OnRun shows the screen, and the first item click
 * posts an analytics event and sends a collect request using the transaction id set earlier by
 * Initialize. A valid response starts the win animation. When the animation ends, the winning
 * reward is applied to the game session, user info is reloaded, and the stage completes. Invalid
 * reward values complete the stage with an MGAPCollectException. Any other collect failure
 * completes it with an empty result.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BrivaRix.Common.Notifications;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.MGAP;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Exceptions;
using Slots.Common.Lobby;
using Slots.Common.Lobby.Model.Bonus;
using Slots.Common.Lobby.Model.Bonus.MGAP;
using BrivaRix.Common.EventStreaming;
using Slots.Common.Lobby.Model.Messages;
using Slots.Common.Network;

namespace BrivaRix.Common.Stages.MGAP
{
    public class MGAPSubStage : StageBase<StageParamsBase, StageResultBase>
    {
        /// <summary>
        /// These are the only reward types acted on in OnComplete. Any other type applies nothing
        /// but still reloads user info and completes the stage.
        /// </summary>
        protected const string COINS = "COINS";
        protected const string DOUBLE_XP = "DOUBLE_XP";

        protected MGAPScreen _mgapScreen;
        protected IScreenFactory _screenFactory;
        protected LobbyService _lobbyService;
        /// <summary>
        /// Initialize sets this, and every collect request sends it. TryCollect resets it to 0
        /// after each attempt, so a collect made before Initialize sends 0.
        /// </summary>
        protected int _transactionId;
        protected Slots.Common.GameSession _gameSession;
        protected RequestFacade _requestFacade;
        protected StageManager _stageManager;
        protected CollectMGapMessage _mgapResponse;
        protected ILoadingOverlayManager _overlayManager;
        public override IViewContext Screen { get { return _mgapScreen; } }

        /// <summary>
        /// This token is shared by the retry loops in SendCollectRequest and OnComplete. OnComplete
        /// swallows OperationCanceledException from its loop and then does not complete the stage.
        /// </summary>
        protected CancellationTokenSource CancellationTokenSource = new CancellationTokenSource();

        #region Init

        public MGAPSubStage()
        {
        }

        public MGAPSubStage(
            StageManager stageManager,
            IScreenFactory screenFactory,
            LobbyService lobbyService,
            Slots.Common.GameSession gameSession,
            RequestFacade requestFacade,
            ILoadingOverlayManager overlayManager)
        {
            _screenFactory = screenFactory;
            _lobbyService = lobbyService;
            _gameSession = gameSession;
            _requestFacade = requestFacade;
            _stageManager = stageManager;
            _overlayManager = overlayManager;
        }

        /// <summary>
        /// OnRun is async void, so failures must be caught here. Awaiting ShowModalScreen keeps
        /// that call inside the try, and the catch completes the stage with an exception naming
        /// which dependencies were null.
        /// </summary>
        protected override async void OnRun()
        {
            try
            {
                _mgapScreen = await _screenFactory.MGAPScreen();
                _mgapScreen.OnItemClicked += OnClicked;
                _mgapScreen.Initialize();
                await Parent.Screen.ShowModalScreen(_mgapScreen, StageCompletionSource.Task);
            }
            catch (Exception e)
            {
                var msg = "MGAPSubStage OnRun() ";
                // The checks append without separators, so two nulls read as one string, e.g.
                // "_mgapScreen == nullParent == null".
                if (_screenFactory == null) msg += "_screenFactory == null";
                if (_mgapScreen == null) msg += "_mgapScreen == null";
                if (Parameters == null) msg += "Parameters == null";
                if (Parent == null) msg += "Parent == null";
                else if (Parent.Screen == null) msg += "Parent.Screen == null";
                if (StageCompletionSource == null) msg += "StageCompletionSource == null";

                var result = new StageResultWithException(new Exception("Probably user relogin from SA to FB mode when MGAPSubStage started to show. Message: " + msg, e));
                CompleteStage(result);
            }
        }

        public void Initialize(int transactionId)
        {
           _transactionId=transactionId;
        }
        protected async void OnClicked()
        {
            // Unsubscribing first makes the click one-shot, so later taps cannot start a second
            // collect.
            _mgapScreen.OnItemClicked -= OnClicked;
            // The fields are joined without a separator; transaction id 42 gives
            // "USER_ACTION=1TRAN_TICKET=42".
            EventStream.PostEvent(new BrivaRixEventInfo(BrivaRixEventNames.MGAP_USER_ACTION).info(string.Format("USER_ACTION={0}TRAN_TICKET={1}", "1", _transactionId)));
            await TryCollect();
        }

        protected async Task TryCollect()
        {
            try
            {
                _mgapResponse = await SendCollectRequest();
                StartWinAnimation();
            }
            catch (MGAPCollectException e)
            {
                // Invalid prize values close the stage with the exception attached, instead of
                // quietly like other failures.
                CompleteStage(new StageResultWithException(e));
            }
            catch (Exception)
            {
                CompleteStage(new StageResultBase());
            }
            finally
            {
                // This runs after success or either failure, so the id is already 0 while the win
                // animation plays.
                _transactionId = 0;       
            }
        }

        protected void StartWinAnimation()
        {
            // The handler is attached before OnShowWinAnim, so it is in place when the animation
            // starts.
            _mgapScreen.AllAnimationEnded += OnComplete;
            _mgapScreen.OnShowWinAnim(_mgapResponse);
        }

        /// <summary>
        /// Accepts only non-empty strings that parse as Int32 and are not zero. For example, "500"
        /// and "-3" pass, while "0", "", null, "1.5" and values outside the Int32 range fail.
        /// </summary>
        private bool CheckRewardValue(string rewardValue)
        {
            int value = 0;
            if (!string.IsNullOrEmpty(rewardValue))
            {
                if (!Int32.TryParse(rewardValue, out value) || value == 0)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        protected async Task<CollectMGapMessage> SendCollectRequest()
        {
            // A null result from this single SafeCall is treated as failure, and the request is
            // then retried through CallAndRepeatWhileFails under a global overlay.
            SafeCallResult<CollectMGapMessage> result = await _requestFacade.SafeCall(() => _lobbyService.CollectMGapAsync(_transactionId), _mgapScreen);

            CollectMGapMessage resp = result.Result;
            if (resp == null)
            {
                // show overlay
                using (Static.OverlayManager.ShowGlobalOverlay(""))
                {
                    resp = await _requestFacade.CallAndRepeatWhileFails(() => _lobbyService.CollectMGapAsync(_transactionId), _mgapScreen, CancellationTokenSource.Token);
                }
            }

            // Every reward is checked, not only the winning one, so one bad value rejects the
            // whole response. If resp is still null, this loop throws, and TryCollect's general
            // catch completes the stage with an empty result.
            for (int i = 0; i < resp.rewards.Count; i++)
            {
                if (CheckRewardValue(resp.rewards[i].rewardValue) == false)
                {
                    throw new MGAPCollectException("Invalid Reward Value = " + resp.rewards[i].rewardValue, null);
                }
            }
           
            return resp;
        }

        protected async void OnComplete()
        {
            _mgapScreen.AllAnimationEnded -= OnComplete;
            // The server-supplied index picks the prize; winRewardIndex 2 selects rewards[2].
            var reward = _mgapResponse.rewards[_mgapResponse.winRewardIndex];
            switch (reward.rewardType)
            {
                case COINS:
                    CollectCoins(reward.coinsAmount);
                    break;
                case DOUBLE_XP:
                    CollectDoubleXP();
                    break;
            }

            try
            {
                using (_overlayManager.ShowGlobalOverlay(""))
                {
                    // User info is reloaded behind an overlay before CompleteStage. If this loop
                    // is cancelled, the stage is left uncompleted.
                    await _requestFacade.CallAndRepeatWhileFails(() => _lobbyService.GetUserInfoAsync(), _mgapScreen, CancellationTokenSource.Token, true);
                }
                CompleteStage(StageResultBase.Empty);
            }
            catch (OperationCanceledException)
            {
            }
        }

        protected void CollectDoubleXP()
        {
            _gameSession.DoubleXpFree = true;
        }

        protected override void OnUnload()
        {
            // Unloading detaches the click handler, disposes the screen and then completes the
            // stage, so it ends even while a collect is in progress.
            base.OnUnload();
            if (_mgapScreen != null)
            {
                _mgapScreen.OnItemClicked -= OnClicked;
                _mgapScreen.Dispose();
                _mgapScreen = null;
            }
            CompleteStage(StageResultBase.Empty);
        }

        protected void CollectCoins(long winAmount)
        {
            _gameSession.AddToCoins(winAmount);
        }
        #endregion
    }

    /// <summary>
    /// SendCollectRequest throws this for an invalid reward value. TryCollect turns it into a
    /// result that carries the exception, unlike other failures.
    /// </summary>
    public class MGAPCollectException : AppException
    {
        public MGAPCollectException(string message, Exception ex)
            : base(message, ex)
        {
        }
    }
}
