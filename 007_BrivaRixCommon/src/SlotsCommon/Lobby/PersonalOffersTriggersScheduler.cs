using System;
using System.Threading;
using Evtero;
using NLog;
using Slots.Common.Lobby.Model.PersonalOffers;

namespace Slots.Common.Lobby
{
    /// <summary>
    /// The personal offers' timed part: while it runs, an offer whose time is up is dropped by
    /// reloading the player's offers from the server, which no longer runs it.
    /// </summary>
    public class PersonalOffersTriggersScheduler
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
        private static readonly TimeSpan CheckInterval = TimeSpan.FromSeconds(1);

        private readonly PersonalOffersService _personalOffersService;
        private CancellationTokenSource _cancellation;

        public PersonalOffersTriggersScheduler(PersonalOffersService personalOffersService)
        {
            _personalOffersService = personalOffersService;
        }

        public void Run()
        {
            Reset();
            _cancellation = new CancellationTokenSource();
            Schedule(_cancellation.Token);
        }

        public void Reset()
        {
            if (_cancellation != null)
            {
                _cancellation.Cancel();
                _cancellation = null;
            }
        }

        private async void Schedule(CancellationToken token)
        {
            GameOffer reloadedFor = null;
            try
            {
                while (true)
                {
                    await GameTimer.Wait(CheckInterval, token);
                    var offer = _personalOffersService.ActiveGameOffer;
                    // Once per ended offer: if the server can't be reached, the ended offer stays
                    // until the next reload, its timer already gone.
                    if (offer != null && offer != reloadedFor && offer.EndTime <= DateTime.Now)
                    {
                        reloadedFor = offer;
                        await _personalOffersService.Reload();
                    }
                }
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception e)
            {
                Log.ErrorException("The personal offers' schedule stopped", e);
            }
        }
    }
}
