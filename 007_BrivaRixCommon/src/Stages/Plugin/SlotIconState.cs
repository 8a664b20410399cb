/*
 * Decides what a click on a slot icon does, with one subclass per situation. Each OnClick acts
 * only when the plugins manager reports the game available for the given entry. The update-slot
 * state downloads a missing game, asking first only when its download is pending, offers an update
 * when one exists, and otherwise sets NeedRunGame so the caller may start the game. The store
 * state instead shows a popup that can open the marketplace update page and never sets
 * NeedRunGame.
 */
using System.Threading;
using System.Threading.Tasks;
using BrivaRix.Common.Managers.Plugins;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Popups;
using Slots.Common;
using Slots.Common.Helpers;
using Slots.Common.Lobby.Model.Games;
using Slots.Common.Machines;

namespace BrivaRix.Common.Stages.Plugin
{
	public abstract class SlotIconState
	{
		protected IPluginsManager _pluginsManager { get; private set; }
		/// <summary>
		/// Set by OnClick when the game may start after the click; paths that don't assign it, such
		/// as downloads, leave the earlier value.
		/// </summary>
		public bool NeedRunGame { get; protected set; }

		protected SlotIconState(IPluginsManager pluginsManager)
		{
			_pluginsManager = pluginsManager;
		}

		/// <summary>
		/// Callers read NeedRunGame once the returned task completes.
		/// </summary>
		public abstract Task OnClick(GameSubType gameInfo);

		protected bool Available(GameSubType gameInfo)
		{
			return _pluginsManager.IsAvaiable(gameInfo);
		}
	}

	public class SlotIconUpdateSlotState : SlotIconState
	{
		protected readonly ScreenFactory _screenFactory;
		private readonly IViewContext _screen;
		protected readonly IMachineManager _machineManager;
		private readonly IMachinesDownloadMessageBoxService _machinesDownloadMessageBoxService;
		protected readonly CancellationToken _cancellationToken;
		protected readonly IPluginFactory _pluginsFactory;

		public SlotIconUpdateSlotState(ScreenFactory screenFactory, IViewContext screen, IMachineManager machineManager, IMachinesDownloadMessageBoxService machinesDownloadMessageBoxService, CancellationToken cancellationToken, IPluginFactory pluginsFactory, IPluginsManager pluginsManager) : base(pluginsManager)
		{
			_screenFactory = screenFactory;
			_screen = screen;
			_machineManager = machineManager;
			_machinesDownloadMessageBoxService = machinesDownloadMessageBoxService;
			_cancellationToken = cancellationToken;
			_pluginsFactory = pluginsFactory;
		}

		private async Task DownloadGame(GameSubType gameInfo)
		{
			bool download = true;
			// A pending game gets a confirmation popup first; one that isn't pending is
			// prioritized without asking, since download starts as true.
			bool showPopup = _machineManager.IsPending(gameInfo.gameSubTypeId);
			if(showPopup)
			{
				download = await ShowDownloadPopup(gameInfo);
			}
			if(download)
			{
				await _machineManager.PrioritizeGame(gameInfo.gameSubTypeId, _machinesDownloadMessageBoxService);
			}
		}

		protected virtual async Task<bool> ShowDownloadPopup(GameSubType gameInfo)
		{
			// Popup creation honors the cancellation token, and the name shown comes from the
			// plugin factory by subtype id.
			MachineDownloadPopup popup = await _screenFactory.MachineDownloadPopup().WithCancellation(_cancellationToken);
			popup.MachineName = _pluginsFactory.GetSlotName(gameInfo.gameSubTypeId);
			bool result = await _screen.ShowModal(popup, _cancellationToken);
			return result;
		}

		private async Task UpdateSlotResources(GameSubType gameInfo)
		{
			GenericPopup popup = await _screenFactory.UpdateIsRecommendedPopup().WithCancellation(_cancellationToken);
			// Unlike the download popup, this modal is shown without the cancellation token.
			bool update = await _screen.ShowModal(popup);
			if (update)
			{
				await _machineManager.UpdateGame(gameInfo.gameSubTypeId, _machinesDownloadMessageBoxService);
			}
			else
			{
				// Declining still lets the game run unless the popup offered no choices:
				// HasNoChoises true gives NeedRunGame false.
				NeedRunGame = !popup.HasNoChoises;
			}
		}

		public override async Task OnClick(GameSubType gameInfo)
		{
			if (Available(gameInfo))
			{
				// A game not yet downloaded is fetched before any update check, and the click ends
				// there without running it.
				if (!_machineManager.IsDownloaded(gameInfo.gameSubTypeId))
				{
					await DownloadGame(gameInfo);
					return;
				}
				if (_machineManager.HasUpdate(gameInfo.gameSubTypeId))
				{
					await UpdateSlotResources(gameInfo);
					return;
				}
				// Only an available, downloaded game with no pending update reaches this point.
				NeedRunGame = true;
			}
		}
	}

	public class SlotIconToStoreState : SlotIconState
	{
		protected readonly ScreenFactory _screenFactory;
		protected readonly IApplicationMarketplace _applicationMarketplace;
		private readonly IViewContext _screen;
		private readonly CancellationToken _cancellationToken;

		public SlotIconToStoreState(ScreenFactory screenFactory, IApplicationMarketplace applicationMarketplace, IViewContext screen, CancellationToken cancellationToken, IPluginsManager pluginsManager) : base(pluginsManager)
		{
			_screenFactory = screenFactory;
			_applicationMarketplace = applicationMarketplace;
			_screen = screen;
			_cancellationToken = cancellationToken;
		}

		public override async Task OnClick(GameSubType gameInfo)
		{
			if (Available(gameInfo))
			{
				GenericPopup popup = await _screenFactory.UpdateToPlay().WithCancellation(_cancellationToken);
				// A true answer opens the marketplace update page, while a false one does nothing.
				bool update = await _screen.ShowModal<bool>(popup);
				if (update)
				{
					_applicationMarketplace.OpenUpdatePage();
				}
			}
		}
	}
}
