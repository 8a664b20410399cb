/*
 * Creates the application's stages, sub-stages, controllers and preloaders, one method per kind,
 * and lists the stage transitions.
 */
using BrivaRix.Common.Managers;
using BrivaRix.Common.Stages.BuyCoins;
using BrivaRix.Common.Stages.BuyMachine;
using BrivaRix.Common.Stages.DoubleXp;
using BrivaRix.Common.Stages.Lobby;
using BrivaRix.Common.Stages.Lobby.DailyBonus;
using BrivaRix.Common.Stages.Lobby.Friends;
using BrivaRix.Common.Stages.Lobby.Gift;
using BrivaRix.Common.Stages.Lobby.SuperBonus;
using System.Collections.Generic;
using BrivaRix.Common.Stages.MGAP;
using BrivaRix.Common.Stages.MysteryGift;
using BrivaRix.Common.Stages.PayToReplay;
using BrivaRix.Common.Stages.PersonalOffers;
using BrivaRix.Common.Stages.Plugin;
using BrivaRix.Common.Stages.PreLobby;
using BrivaRix.Common.Stages.Slot;
using BrivaRix.Common.Stages.Transitions.Manager;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Lobby;
using Slots.Common.Lobby.Model.Games;
using Slots.Common.Payments;

namespace BrivaRix.Common.Stages
{
    public interface IStageFactory
    {
        BuyDoubleXpSubStage BuyDoubleXpSubStage();
        PreLobbyStage PreLobbyStage();
        /// <summary>
        /// Panel controllers take the stage they belong to, and the returned types are nested in
        /// that stage class, for example LobbyStage.BottomPanelController.
        /// </summary>
        LobbyStage.BottomPanelController BottomPanelController(LobbyStage lobbyStage);
        BeSocialController BeSocialController();
        DailyBonusSubStage DailyBonusSubStage();
        MGAPSubStage MGAPSubStage();
        PluginContestsController PluginContestController(GameSubType gameInfo, IViewContext viewContext);
        /// <summary>
        /// Besides the panel and screen it needs, the lobby bonus controller receives the lobby's
        /// CancellationToken, so its work can be canceled with that token.
        /// </summary>
        LobbyBonusController LobbyBonusController(IBottomPanel bottomPanel, ILobbyScreen lobbyScreen, System.Threading.CancellationToken lobbyCancellationToken);
        LobbyContestsController LobbyContestsController(ILobbyScreen lobbyScreen);
        LobbyPreloader LobbyPreloader();
        /// <summary>
        /// Unlike LobbyPreloader, the plugin preloader is returned as PreloaderBase.
        /// </summary>
        PreloaderBase PluginPreloader();
        LobbyStage LobbyStage();
        FriendsSubStage FriendsSubStage();
        GiftSubStage GiftSubStage();
        /// <summary>
        /// StageManager is settable, so the factory's manager can be assigned after construction.
        /// </summary>
        StageManager StageManager { get; set; }
        SuperBonusSubStage SuperBonusSubStage();
        MysteryGiftSubStage MysteryGiftSubStage();
        PersonalOfferSubStage PersonalOfferSubStage();
        PayToReplaySubStage PayToReplaySubStage();
        PluginStage PluginStage();
        PluginStage.TopPanelController PluginTopPanelController(PluginStage pluginStage);
        SettingsSubStage SettingsSubStage();
        SlotStage SlotStage();
        SlotStage.TopPanelController SlotTopPanelController(SlotStage slotStage);
        /// <summary>
        /// Returns the interface rather than a concrete controller, unlike the plugin and slot top
        /// panel controllers.
        /// </summary>
        ILobbyTopPanelController LobbyTopPanelController(LobbyStage lobbyStage);
        BuyCoinsSubStage BuyCoinsSubStage(TransactionSource transactionSource);
        BuyMachineSubStage BuyMachineSubStage(int gameSubTypeId);
        /// <summary>
        /// Yields the TransitionBase objects as an IEnumerable, so callers can only enumerate them.
        /// </summary>
        IEnumerable<TransitionBase> GetStageTransitions();
    }
}
