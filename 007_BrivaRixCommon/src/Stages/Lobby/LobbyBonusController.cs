/*
 * Loads, reloads and collects the lobby bottom panel's bonus for two bonus kinds: gradual bonuses
 * through LobbyService and hourly bonuses through BonusService. Init must run before anything
 * else, because it stores the panel, screen and cancellation token that every path uses, and
 * subscribes CollectBonus to the panel's click event, which Deinit removes. Each public method
 * switches on the stored bonus type and starts an async void worker. The worker fetches a response
 * and hands it, with the SuperBonus recovery flag, to the panel, catching application and
 * cancellation errors. A session lost during a reload shows a session-expired popup and then
 * restarts through the pre-lobby stage.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BrivaRix.Common.Bonuses;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Lobby;
using BrivaRix.Common.Screens.Popups;
using BrivaRix.Common.Stages.PreLobby;
using NLog;
using Slots.Common;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Exceptions;
using Slots.Common.Helpers;
using Slots.Common.Lobby;
using Slots.Common.Lobby.Model.Bonus;

namespace BrivaRix.Common.Stages.Lobby
{
	public class LobbyBonusController
	{
		private static readonly Logger Log = LogManager.GetCurrentClassLogger();

		private readonly StageManager _stageManager;
		private readonly ScreenFactory _screenFactory;
		private readonly LobbyService _lobbyService;
		private readonly BonusService _bonusService;
		private readonly RequestFacade _requestFacade;
		private readonly GameSession _gameSession;
		private readonly ApplicationEventsAggregator _applicationEventsAggregator;
		private readonly ISocialService _socialService;
		private IBottomPanel _bottomPanel;
		/// <summary>
		/// Read from the panel once in Init, so later dispatches follow this stored value rather
		/// than the panel's current one.
		/// </summary>
		private BonusType _bonusType;
		private ILobbyScreen _screen;
		/// <summary>
		/// Stops the retry delays, cancels awaited requests and, once cancelled, prevents Reconnect
		/// from running.
		/// </summary>
		private CancellationToken _cancellationToken;
		private Bonuses.SuperBonus _superBonus;

		public LobbyBonusController(StageManager stageManager, ScreenFactory screenFactory, LobbyService lobbyService,
			BonusService bonusService, RequestFacade requestFacade, GameSession gameSession, 
			ApplicationEventsAggregator applicationEventsAggregator, ISocialService socialService, Bonuses.SuperBonus superBonus)
		{
			_stageManager = stageManager;
			_screenFactory = screenFactory;
			_lobbyService = lobbyService;
			_bonusService = bonusService;
			_requestFacade = requestFacade;
			_gameSession = gameSession;
			_applicationEventsAggregator = applicationEventsAggregator;
			_socialService = socialService;
			_superBonus = superBonus;
		}

		public void Init(IBottomPanel bottomPanel, ILobbyScreen lobbyScreen, CancellationToken cancellationToken)
		{
			_bottomPanel = bottomPanel;
			_bonusType = bottomPanel.BonusType;
			_bottomPanel.CollectBonusClick += CollectBonus;
			_screen = lobbyScreen;
			_cancellationToken = cancellationToken;
		}

		public void Deinit()
		{
			_bottomPanel.CollectBonusClick -= CollectBonus;
		}

		/// <summary>
		/// Returns at once, since the work runs in an async void method. The argument matters only
		/// for gradual bonuses, and the hourly path always fetches.
		/// </summary>
		public void SetGradualBonusAsync(GradualBonusInfoResponse gradualBonusInfo)
		{
			switch (_bonusType)
			{
				case BonusType.GradualBonus:
					ProcessGradualBonusAsync(gradualBonusInfo);
					break;

				case BonusType.HourlyBonus:
					ProcessHourlyBonusAsync();
					break;

				default:
					throw new NotSupportedException();
			}
		}

		public void ReloadBonus()
		{
			switch (_bonusType)
			{
				case BonusType.GradualBonus:
					ReloadGradualBonus();
					break;

				case BonusType.HourlyBonus:
					ReloadHourlyBonus();
					break;

				default:
					throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Only hourly bonuses support an explicit reload, so the gradual type throws here.
		/// </summary>
		public void ReloadBonusExplicit()
		{
			switch (_bonusType)
			{
				case BonusType.GradualBonus:
					throw new NotSupportedException();

				case BonusType.HourlyBonus:
					ReloadHourlyBonusExplicit();
					break;

				default:
					throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Runs on the panel's click event; only the hourly path uses bonusId.
		/// </summary>
		private void CollectBonus(int bonusId)
		{
			switch (_bonusType)
			{
				case BonusType.GradualBonus:
					CollectGradualBonus();
					break;

				case BonusType.HourlyBonus:
					CollectHourlyBonus(bonusId);
					break;

				default:
					throw new NotSupportedException();
			}
		}

		private async void ProcessGradualBonusAsync(GradualBonusInfoResponse gradualBonusInfo)
		{
			try
			{
				Log.Info("Loading gradual bonus info ...");
				// A null argument makes every attempt fetch fresh info, while a non-null one is
				// reused on every retry.
				var initialBonus = gradualBonusInfo ?? await _lobbyService.GetGradualBonusInfoAsync();
				await SetBonusInternal(initialBonus);
			}
			catch (AppException)
			{
				// Retry
				try
				{
					// After an AppException it waits 15 seconds and then starts a new attempt
					// without awaiting it. Attempts repeat until one succeeds, and a cancellation
					// during the delay ends the chain.
					await Task.Delay(15000, _cancellationToken);
					ProcessGradualBonusAsync(gradualBonusInfo);
				}
				catch (OperationCanceledException)
				{
				}
			}
			catch (OperationCanceledException)
			{
			}
		}

		private async Task SetBonusInternal(object bonusResponse)
		{
			// The recovery flag is awaited on every call, so each panel update waits for it.
			_bottomPanel.SetBonus(bonusResponse, await _superBonus.IsNeedRecovery);
		}

		private async void ReloadGradualBonus()
		{
			var sessionLost = false;
			try
			{
				// Clears the panel while the request is in flight; if the request fails, the panel
				// stays cleared.
				_bottomPanel.SetBonus(null, false);

				var bonusResponse = await _lobbyService.GetGradualBonusInfoAsync().WithCancellation(_cancellationToken);
				await SetBonusInternal(bonusResponse);
			}
			catch (SessionLostException)
			{
				sessionLost = true;
			}
			catch (AppException)
			{
			}
			catch (OperationCanceledException)
			{
			}

			// The check sits after the try block, so a cancellation raised while the request is
			// pending still prevents the popup.
			if (sessionLost && !_cancellationToken.IsCancellationRequested)
				Reconnect();
		}

		private async void CollectGradualBonus()
		{
			try
			{
				var response = await _requestFacade.CallAndRepeatWhileFails(() => _lobbyService.CollectGradualBonusAsync(),
					_screen, _cancellationToken);

				// A zero or negative amount is logged as a warning rather than as info.
				Log.Log(response.bonusAmount <= 0 ? LogLevel.Warn : LogLevel.Info,
					$"Gradual bonus collected {response.bonusAmount} coins");

				// The cast to int truncates any fractional part of the amount.
				_bottomPanel.StartBonusCollecting((int)response.bonusAmount, _gameSession);
				await SetBonusInternal(response);

				await _applicationEventsAggregator.RaiseEvent(ApplicationEventType.CollectedGradualBonus);
			}
			catch (AppException ex)
			{
				Log.ErrorException("Gradual bonus collecting failed.", ex);

				_bottomPanel.BonusCollectingFailed();
			}
			catch (OperationCanceledException)
			{
			}
		}

		private async void ProcessHourlyBonusAsync()
		{
			try
			{
				Log.Info("Loading gradual bonus info ...");
				var bonusResponse = await _bonusService.GetUserBonusesAsync();
				await SetBonusInternal(bonusResponse);
			}
			catch (AppException)
			{
				// Retry
				try
				{
					await Task.Delay(15000, _cancellationToken);
					ProcessHourlyBonusAsync();
				}
				catch (OperationCanceledException)
				{
				}
			}
			catch (OperationCanceledException)
			{
			}
		}

		private async void ReloadHourlyBonus()
		{
			var sessionLost = false;
			try
			{
				_bottomPanel.SetBonus(null, false);

				// Unlike the gradual reload, this repeats failed calls through the request facade
				// and also wraps each request attempt with the cancellation token.
				var bonusResponse =
					await _requestFacade.CallAndRepeatWhileFails(
						() => _bonusService.GetUserBonusesAsync().WithCancellation(_cancellationToken),
						_screen, _cancellationToken);
				await SetBonusInternal(bonusResponse);
			}
			catch (SessionLostException)
			{
				sessionLost = true;
			}
			catch (AppException)
			{
			}
			catch (OperationCanceledException)
			{
			}

			if (sessionLost && !_cancellationToken.IsCancellationRequested)
				Reconnect();
		}

		/// <summary>
		/// Works like ReloadHourlyBonus, but has no session-lost branch and does not wrap the inner
		/// request with the token.
		/// </summary>
		public async void ReloadHourlyBonusExplicit()
		{
			try
			{
				_bottomPanel.SetBonus(null, false);

				var bonusResponse =
					await _requestFacade.CallAndRepeatWhileFails(() => _bonusService.GetUserBonusesAsync(), _screen,
						_cancellationToken);
				await SetBonusInternal(bonusResponse);
			}
			catch (AppException)
			{
			}
			catch (OperationCanceledException)
			{
			}
		}

		private async void CollectHourlyBonus(int bonusId)
		{
			try
			{
				var response =
					await _requestFacade.CallAndRepeatWhileFails(
						() => _bonusService.CollectUserBonusAsync(bonusId, ""), _screen, _cancellationToken);

				// The amount is derived as the new balance minus the session's current coins. For
				// example, a balance of 12500 with 10000 current coins gives 2500. This has to be
				// read before the panel is handed the session in StartBonusCollecting.
				var bonus = response.balance - _gameSession.CurrentCoins;
				Log.Log(bonus <= 0 ? LogLevel.Warn : LogLevel.Info, $"Hourly bonus collected {bonus} coins");

				_socialService.LogFBEvent("Hourly Bonus Collected");

				_bottomPanel.StartBonusCollecting((int) bonus, _gameSession);
				await SetBonusInternal(response);

				// Raises the same event type as the gradual path, so listeners receive both kinds
				// of collection in the same way.
				await _applicationEventsAggregator.RaiseEvent(ApplicationEventType.CollectedGradualBonus);
			}
			catch (AppException ex)
			{
				Log.ErrorException("Hourly bonus collecting failed.", ex);

				_bottomPanel.BonusCollectingFailed();
			}
			catch (OperationCanceledException)
			{
			}
		}

		private async void Reconnect()
		{
			try
			{
				// Building the popup honours the lobby token, but showing it uses a fresh token,
				// so cancelling the lobby does not close a popup that is already shown.
				var screen = await _screenFactory.SessionExpiredPopup().WithCancellation(_cancellationToken);

				await _screen.ShowModal(screen, new CancellationToken());
				// Runs only after the modal completes, restarting in application-start mode with
				// the lobby as the target stage.
				_stageManager.PreLobby(new PreLobbyStageParams(PreLobbyStageParams.OpenMode.ApplicationStart)
				{
					Target = new LobbyStageTargetPath(),
					Preloader = _stageManager.Factory.LobbyPreloader()
				});
			}
			catch (OperationCanceledException)
			{
			}
			catch (NullReferenceException)
			{
			}
		}
	}
}
