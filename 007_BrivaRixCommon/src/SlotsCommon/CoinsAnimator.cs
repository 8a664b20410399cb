using System;
using System.Threading;
using System.Threading.Tasks;
using Evtero;
using Evtero.Scene;

namespace Slots.Common
{
    /// <summary>
    /// Credits a won amount as coins flying to the balance: the session gets the whole amount at
    /// once, and while the coins fly the balance shown climbs to it in steps, one step a coin.
    /// Listeners hear each coin land with the balance to show, then the end of the flight.
    /// </summary>
    public class CoinsAnimator
    {
        private const int CoinsCount = 10;
        private const int CoinFlightMilliseconds = 100;

        private CancellationTokenSource _cancellation;

        /// <summary>
        /// A coin landed; the argument is the balance to show now.
        /// </summary>
        public event Action<long> CoinAnimationCompleted;

        public event Action AllCoinsAnimationsCompleted;

        public bool IsAnimating { get; private set; }

        /// <summary>
        /// Flies the amount from the source object (a popup's text) to the balance.
        /// </summary>
        public Task AnimateAsync(SceneObject source, long amount, GameSession gameSession)
        {
            return AnimateV2Async(source, amount, gameSession, null);
        }

        /// <summary>
        /// As AnimateAsync, for a coins animation object the caller shows; completed runs once the
        /// last coin has landed.
        /// </summary>
        public async Task AnimateV2Async(SceneObject animation, long amount, GameSession gameSession, Action completed)
        {
            CancelAnimation();
            var cancellation = _cancellation = new CancellationTokenSource();
            IsAnimating = true;
            var start = gameSession.CurrentCoins;
            gameSession.AddToCoins(amount);
            try
            {
                for (int coin = 1; coin <= CoinsCount; coin++)
                {
                    await GameTimer.Wait(CoinFlightMilliseconds, cancellation.Token);
                    var landed = CoinAnimationCompleted;
                    if (landed != null)
                    {
                        landed(start + amount * coin / CoinsCount);
                    }
                }
            }
            catch (OperationCanceledException)
            {
                return;
            }
            IsAnimating = false;
            _cancellation = null;
            var all = AllCoinsAnimationsCompleted;
            if (all != null)
            {
                all();
            }
            if (completed != null)
            {
                completed();
            }
        }

        /// <summary>
        /// Stops the coins in flight; the amount stays credited and no completion is told.
        /// </summary>
        public void CancelAnimation()
        {
            if (_cancellation != null)
            {
                _cancellation.Cancel();
                _cancellation = null;
            }
            IsAnimating = false;
        }
    }
}
