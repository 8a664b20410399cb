/*
 * Developer-only hooks: runtime flags for simulating connectivity, HTTP latency and session test
 * mode, plus a cheat that forces the daily bonus. ShowDailyBonus acts only when the lobby is the
 * current stage. It covers the screen with a global overlay, asks the server for the bonus cheat
 * through the request facade, then lets the lobby stage process the bonus, and disposes the
 * overlay however that ends. IsDevMode is fixed to false here, so EnsureDevMode makes every
 * guarded call throw before doing anything.
 */
using System;
using System.Threading.Tasks;
using BrivaRix.Common.Stages;
using BrivaRix.Common.Stages.Lobby;
using Slots.Common.DeveloperTools;
using Slots.Common.Exceptions;
using Slots.Common.Lobby;
using Slots.Common.Network;

namespace BrivaRix.Common.DeveloperTools
{
    public class GameDevTools : IGameDevTools, IDevTools
    {
        private readonly LobbyService _serviceFactory;
        private readonly StageManager _stageManager;
        private readonly RequestFacade _requestFacade;

        public GameDevTools(LobbyService serviceFactory, StageManager stageManager, RequestFacade requestFacade)
        {
            _serviceFactory = serviceFactory;
            _stageManager = stageManager;
            _requestFacade = requestFacade;
            // Defaults describe normal operation: internet on and no added latency, while session
            // test mode starts false.
            IsInternetEnabled = true;
            HttpLatency = 0;
        }

        public bool IsInternetEnabled { get; set; }

        public int HttpLatency { get; set; }

        public bool IsSessionTestModeEnabled { get; set; }

        public bool IsDevMode { get { return false; } }

        public void EnsureDevMode()
        {
            if (!IsDevMode)
                throw new InvalidOperationException("Dev calls are prohibited in non-dev build. Check build flags");
        }

        public async Task ShowDailyBonus()
        {
            EnsureDevMode();
            IDisposable overlay = null;
            BrivaRix.Common.Stages.Lobby.LobbyStage lobbyStage = _stageManager.CurrentStage as BrivaRix.Common.Stages.Lobby.LobbyStage;

            if (lobbyStage == null)
                return;

            overlay = Static.OverlayManager.ShowGlobalOverlay("");

            try
            {
                // SafeCall receives the lobby screen. A NoResponseException from it or from
                // ProcessDailyBonus is swallowed, so the cheat ends quietly.
                await _requestFacade.SafeCall(() => _serviceFactory.SendDailyBonusCheatAsync(), lobbyStage.Screen);
                await lobbyStage.ProcessDailyBonus();
            }
            catch (NoResponseException)
            {
            }
            finally
            {
                if (overlay != null)
                    overlay.Dispose();
            }
        }
    }
}
