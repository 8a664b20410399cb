/*
 * Keeps two payment-page images preloaded on a 30-minute polling cache. The cached value is itself
 * a task: the loader reads currency costs, pulls a background and a radio image URL out of their
 * XML, and returns a background task that opens each URL. WaitAsync awaits the cache and then that
 * inner task. Update forwards every tick, with no authentication check.
 */
using System;
using System.Threading.Tasks;
using System.Xml.Linq;
using System.Xml.XPath;
using Evtero;
using Slots.Common;
using Slots.Common.Cache;
using Slots.Common.Content;
using Slots.Common.Exceptions;
using Slots.Common.Lobby;
using Slots.Common.Utils;

namespace BrivaRix.Common.Managers.Payments
{
	public class PaymentPagesManager
	{
		private readonly LobbyService _lobbyService;
		private readonly GameSession _gameSession;
		private readonly HttpContentManager _httpContentManager;
		private readonly CacheWithPolling _paymentPageRefresher;
		private readonly TimeSpan _updateInterval = TimeSpan.FromMinutes(30);

		public PaymentPagesManager(LobbyService lobbyService, GameSession gameSession, CacheManager streamManager, BrivaRixGame game)
		{
			_lobbyService = lobbyService;
			_gameSession = gameSession;

			_httpContentManager = new HttpContentManager(game, streamManager);

			_paymentPageRefresher = new CacheWithPolling(_updateInterval);
			_paymentPageRefresher.SetLoaderFunc<Task>(RefreshPaymentPageAsync);
		}

		public void Update(GameTime time)
		{
			_paymentPageRefresher.HandleTick();
		}

		public async Task WaitAsync()
		{
			// The cache yields the inner preload task, not image data; awaiting it as well makes
			// callers wait for both fetches.
			var preloadTask = await _paymentPageRefresher.GetItemsAsync<Task>();
			if (preloadTask != null)
			{
				await preloadTask;
			}
		}

		private async Task<Task> RefreshPaymentPageAsync()
		{
			try
			{
				var getPaymentPage = _lobbyService.GetCurrencyCostsAsync(_gameSession.ClientType);
				var paymentPage = await getPaymentPage;
				var localizedImageBackground_xml = XDocument.Parse(paymentPage.localizedImageUrlXml);
				// The XPath takes the first matching element at any depth; a missing element
				// throws here and lands in the catch blocks below.
				var urlBackground = localizedImageBackground_xml.XPathSelectElement("//small").Value;
				var localizedImageRadio_xml = XDocument.Parse(paymentPage.commonImageUrlXml);
				var urlRadio = localizedImageRadio_xml.XPathSelectElement("//radioUrl").Value;

				return Task.Run(() =>
				{
					try
					{
						// Each stream is opened and disposed without being read; separate try
						// blocks let the radio image load even if the background fails.
						using (_httpContentManager.OpenStream(urlBackground))
						{
						}
					}
					catch (Exception)
					{
					}

					try
					{
						using (_httpContentManager.OpenStream(urlRadio))
						{
						}
					}
					catch (Exception)
					{
					}
				});
			}
			catch (PaymentPageMissingException)
			{
			}
			catch (OperationCanceledException)
			{
			}
			catch (Exception)
			{
			}

			// Every failure path ends here with an already completed task, so WaitAsync finishes
			// instead of faulting.
			return Task.FromResult<object>(null);
		}
	}
}
