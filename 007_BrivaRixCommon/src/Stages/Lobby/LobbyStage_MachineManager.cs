/*
 * Handles the lobby's machine-manager flow: restored machine-unlock purchases open a purchased
 * popup, and returning to the lobby sets a flag so the next focus reloads games info before the
 * machine manager runs. ReloadGamesInfo ignores service and cancellation failures. When new
 * machines appear, it rebuilds the lobby screen on the game thread and reinitialises the manager.
 * Sub-stage exceptions go to social-network handling.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BrivaRix.Common.Stages.Plugin;
using Slots.Common;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Events;
using Slots.Common.Exceptions;
using Slots.Common.Helpers;
using Slots.Common.Lobby.Model.Games;
using Slots.Common.Lobby.Model.InApp;
using Slots.Common.Lobby.Model.Payments;
using Slots.Common.Network;

namespace BrivaRix.Common.Stages.Lobby;

public partial class LobbyStage : GameStageBase<LobbyStageParams>, IListener<MachineDownloadStartEvent>, IListener<MachineDownloadProgressEvent>, IListener<MachineDownloadFinishEvent>, IListener<MachineDownloadShowIconEvent>, IListener<MachineDownloadHideIconEvent>, IListener<PurchaseRestoredEvent>, IListener<CollectMGAPEvent>, IListener<CollectSBRRespinEvent>
{
	private async void UnlockPurchasedMachine(PurchaseRestoredEvent message)
	{
		// Only unlock-machine costs open a popup; other restored purchases are ignored.
		if (message.Cost is UnlockMachineCurrencyInfo)
		{
			UnlockMachineCurrencyInfo currencyInfo = message.Cost as UnlockMachineCurrencyInfo;
			await OpenMachinePurchasedPopup(currencyInfo.gameSubTypeId);
		}
	}

	private async void ReturnToLobby()
	{
		// Read by RunMachineManagerOnFocus, so the next focus reloads games info before running
		// the manager.
		_backToLobbyForMachineManager = true;
		bool result = await _goldenRoomManager.HandleBackToLobby();
		if (result)
		{
			EnterGoldenRoom(true);
		}
	}

	private async void RunMachineManagerOnFocus()
	{
		if (_backToLobbyForMachineManager)
		{
			_backToLobbyForMachineManager = false;
			bool gamesChanged = await ReloadGamesInfo();
			if (gamesChanged)
			{
				// A reload with new machines has already reinitialised the manager, so Run is
				// skipped.
				return;
			}
		}
		_machineManager.Run();
	}

	private async void StartSpecialAssetsDownload()
	{
		if (_featuresChecker.IsEnabled(FeaturesChecker.FeatureType.SpecialAssets) && !_specialAssetsManager.IsDownloadingActive())
		{
			await _specialAssetsManager.PrepareDownload();
			_specialAssetsManager.StartDownload();
		}
	}

	private async Task<bool> ReloadGamesInfo()
	{
		GetGamesInfoResponse gamesInfo = null;
		try
		{
			// A failure leaves gamesInfo null, so the method returns false and nothing is rebuilt.
			gamesInfo = await _lobbyService.GetGamesInfoAsync().WithCancellation(CancellationToken).ConfigureAwait(false);
		}
		catch (AppException)
		{
		}
		catch (OperationCanceledException)
		{
		}
		bool hasNewMachinesToDownload = false;
		if (gamesInfo != null)
		{
			hasNewMachinesToDownload = _pluginsManager.SetGamesInfo(gamesInfo);
		}
		if (hasNewMachinesToDownload)
		{
			// ConfigureAwait(false) may resume off the game thread, so screen setup is dispatched
			// back to it.
			Static.Dispatcher.ToGameThread(delegate
			{
				InitLobbyScreen();
			});
			// Reinit is given the first entry of the returned games list.
			await _machineManager.Reinit(gamesInfo.games.First());
		}
		return hasNewMachinesToDownload;
	}

	private async Task ShowDelayedRewardPopups()
	{
		await _totalRewardController.ShowDelayedPopups();
	}

	private async Task<bool> HandleSubStageException(SocialNetworkException ex)
	{
		if (ex is SocialNetworkNoInternetException)
		{
			await _lobbyScreen.ShowModal(await _screenFactory.NoInternetConnectionPopup());
			return true;
		}
		if (ex is SocialNetworkAppRemovedException)
		{
			await ReloginInStandaloneMode();
			return true;
		}
		Log.ErrorException("Unhandled social network exception from sub stage", ex);
		// Unrecognised social-network errors are logged but still reported as handled.
		return true;
	}

	private async Task<bool> HandleSubStageException<T>(T ex) where T : Exception
	{
		if (ex is SocialNetworkException)
		{
			return await HandleSubStageException(ex as SocialNetworkException);
		}
		// Other exception types return false, leaving them to the caller.
		return false;
	}
}
