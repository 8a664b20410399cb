/*
 * Base for game stages that end themselves with a result picked from what the user does: relogin,
 * social sharing or launching a game. The relogin methods either log out or fetch social-network
 * user info. They then complete the stage with a LogoutStageResult that carries a pre-lobby open
 * mode and the relogin target. RunGameAsync lets a slot icon state handle the click, then
 * completes the stage with a slot or plugin start result if the game should still run. The
 * remaining public methods show download-related popups, and each one treats cancellation as a
 * quiet exit.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using BrivaRix.Common.Managers;
using BrivaRix.Common.Managers.Plugins;
using BrivaRix.Common.Managers.SocialSharing;
using BrivaRix.Common.Screens.Popups;
using BrivaRix.Common.Stages.Lobby;
using BrivaRix.Common.Stages.PreLobby;
using Slots.Common;
using Slots.Common.Authentication.Flow;
using Slots.Common.Exceptions;
using Slots.Common.Helpers;
using Slots.Common.Lobby.Model.Games;
using Slots.Common.Machines;

namespace BrivaRix.Common.Stages.Plugin
{
	public abstract class GameStageBase<TParams> : StageBase<TParams, StageResultBase>, IReloginable, IMachinesDownloadMessageBoxService where TParams : StageParamsBase
	{
		protected readonly IScreenFactory _screenFactory;
		protected readonly AuthenticationFlowFacade _authenticationFlowFacade;
		protected readonly ISocialSharingService _socialSharingService;
		protected readonly IPluginsManager _pluginsManager;
		protected readonly IPluginFactory _pluginsFactory;
		protected readonly IMachineManager _machineManager;
		protected readonly IApplicationMarketplace _applicationMarketplace;
		protected readonly RequestFacade _requestFacade;
		protected readonly IStageFactory StageFactory;

		private readonly BeSocialController _beSocialController;

		public abstract ReloginTarget ReloginTarget { get; }

		protected GameStageBase(IStageFactory stageFactory, IScreenFactory screenFactory, AuthenticationFlowFacade authenticationFlowFacade, 
			ISocialSharingService socialSharingService, IPluginsManager pluginsManager, IPluginFactory pluginsFactory, 
			IMachineManager machineManager, IApplicationMarketplace applicationMarketplace, RequestFacade requestFacade)
		{
			_screenFactory = screenFactory;
			_authenticationFlowFacade = authenticationFlowFacade;
			_socialSharingService = socialSharingService;
			_pluginsManager = pluginsManager;
			_pluginsFactory = pluginsFactory;
			_machineManager = machineManager;
			_applicationMarketplace = applicationMarketplace;
			_requestFacade = requestFacade;

			_beSocialController = stageFactory.BeSocialController();

			StageFactory = stageFactory;
		}

		protected GameStageBase()
		{
		}
		
		/// <summary>
		/// Set only while a relogin method runs. It is cleared in finally blocks, so a failing
		/// logout or user-info call cannot leave it true.
		/// </summary>
		protected bool ReloginInProgress { get; private set; }

		public Task ReloginInStandaloneMode()
		{
			return ReloginInStandaloneMode(ReloginTarget);
		}

		public async Task ReloginInStandaloneMode(ReloginTarget reloginTarget)
		{
			try
			{
				ReloginInProgress = true;

				await _authenticationFlowFacade.LogoutAsync();

				// Reached only when logout finishes. A logout exception skips completion and
				// reaches the caller after the flag is reset.
				CompleteStage(new LogoutStageResult(PreLobbyStageParams.OpenMode.ApplicationStart, reloginTarget));
			}
			finally
			{
				ReloginInProgress = false;
			}
		}

		public Task ReloginInSocialNetworkMode()
		{
			return ReloginInSocialNetworkMode(ReloginTarget);
		}

		public async Task ReloginInSocialNetworkMode(ReloginTarget reloginTarget)
		{
			try
			{
				ReloginInProgress = true;

				// The overlay stays up during the user-info request and is hidden when the using
				// block ends, including on exceptions.
				using (Static.OverlayManager.ShowGlobalOverlay(""))
				{
					var result = await _requestFacade.SafeCall(() => _authenticationFlowFacade.GetSocialNetworkUserInfo(), Screen);
					// When Success is false the stage is not completed and the user stays where
					// they are.
					if (result.Success)
					{
						CompleteStage(new LogoutStageResult(PreLobbyStageParams.OpenMode.ForceSocialNetworkLogin, reloginTarget));
					}
				}
			}
			catch (OperationCanceledException)
			{
			}
			catch (AppException)
			{
			}
			finally
			{
				ReloginInProgress = false;
			}
		}

		/// <summary>
		/// Tries a direct share first. If that fails, it offers the be-social popup, whose
		/// acceptance also relogs into the social network, so three outcomes are possible.
		/// </summary>
		protected async Task<BonusSharingResult> TryShare(SharingBase sharing)
		{
			BonusSharingResult result;
			if (_socialSharingService.TryShare(sharing, Screen))
			{
				result = BonusSharingResult.Shared;
			}
			else if (await ShowBeSocialPopup())
			{
				result = BonusSharingResult.ReloginedToSocialNetwork;
			}
			else
			{
				result = BonusSharingResult.Canceled;
			}
			return result;
		}

		protected virtual async Task<bool> ShowBeSocialPopup()
		{
			bool success = await _beSocialController.ShowBeSocialPopup(Screen);
			if (success)
			{
				// This may complete the stage before true is returned, so TryShare's caller can
				// see ReloginedToSocialNetwork after the stage has already ended.
				await ReloginInSocialNetworkMode();
			}
			return success;
		}

		private Task<Slots.Common.Authentication.SocialNetwork.SocialNetworkUserInfo> GetSocialNetworkUserInfo()
		{
			return _authenticationFlowFacade.GetSocialNetworkUserInfo();
		}

		protected async Task RunGameAsync(GameSubType gameInfo)
		{
			try
			{
				SlotIconState slotIcon = GetSlotMachine(gameInfo);

				await slotIcon.OnClick(gameInfo);

				// Read after OnClick finishes, because the click handling decides whether the game
				// should start.
				if (slotIcon.NeedRunGame)
				{
					RunSlotGame(gameInfo);
				}
			}
			catch (OperationCanceledException)
			{
			}
		}

		/// <summary>
		/// Chooses between sending the user to the store when the app needs an update and otherwise
		/// checking or updating the machine. The second case passes this stage as the download
		/// message box service.
		/// </summary>
		protected SlotIconState GetSlotMachine(GameSubType gameInfo)
		{
			if (_pluginsManager.NeedApplicationUpdate(gameInfo))
			{
				return new SlotIconToStoreState(_screenFactory as ScreenFactory,
					_applicationMarketplace, Screen, CancellationToken, _pluginsManager);
			}

			return new SlotIconUpdateSlotState(_screenFactory as ScreenFactory, Screen, _machineManager, this,
				CancellationToken, _pluginsFactory, _pluginsManager);
		}

		protected void RunSlotGame(GameSubType gameInfo)
		{
			StageResultBase stageResult = GetStageResult(gameInfo);

			CompleteStage(stageResult);
		}

		protected StageResultBase GetStageResult(GameSubType game)
		{
			StageResultBase slotResult = new StartPluginStageResult(game);
			
			bool pluginIsSlot = _pluginsFactory is global::Plugin.Common.Slot.ISlotGameFactory;
			bool isSlotFoundInPlugin = _pluginsFactory.ContainsSlotGame(game);
			// True when both flags agree. For example, a slot factory that contains the game gives
			// true/true, and a non-slot factory without it gives false/false, so both start a
			// slot. A mismatch keeps the plugin result.
			bool isSlot = (pluginIsSlot == isSlotFoundInPlugin);

			if (isSlot)
			{
				slotResult = new StartSlotStageResult(game);
			}

			return slotResult;
		}

		/// <summary>
		/// Returns the user's answer from the modal, or false if the stage's token cancels loading
		/// or showing it.
		/// </summary>
		public async Task<bool> CanDownloadOnMeteredConnection(int gameId)
		{
			try
			{
				GenericPopup popup = await _screenFactory.DownloadOnMeteredConnection().WithCancellation(CancellationToken);

				return await Screen.ShowModal(popup);
			}
			catch (OperationCanceledException)
			{
				return false;
			}
		}

		/// <summary>
		/// Declared async void, so callers cannot await it. Only cancellation is caught here.
		/// </summary>
		public async void ShowItsOnTheWay()
		{
			try
			{
				MachineDownloadingPopup popup = await _screenFactory.MachineDownloadingPopup().WithCancellation(CancellationToken);
				await Screen.ShowModal(popup);
			}
			catch (OperationCanceledException)
			{
			}
		}

		public async void ShowNoInternetConnection()
		{
			try
			{
				GenericPopup popup = await _screenFactory.NoInternetConnectionPopup().WithCancellation(CancellationToken);

				await Screen.ShowModal(popup);
			}
			catch (OperationCanceledException)
			{
			}
		}
	}
}
