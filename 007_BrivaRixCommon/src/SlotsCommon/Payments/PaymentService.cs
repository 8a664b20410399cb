using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using NLog;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.DeviceInfo;
using Slots.Common.Events;
using Slots.Common.Lobby;
using Slots.Common.Lobby.Model.Payments;

namespace Slots.Common.Payments
{
    /// <summary>
    /// Buys through the platform's store: the server opens a transaction for the product, the
    /// store charges the player, the server checks and credits the purchase, and the store is told
    /// it is delivered. A purchase the server has not answered for is kept and restored later.
    /// </summary>
    public class PaymentService
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        private readonly LobbyService _lobbyService;
        private readonly PurchaseValidator _purchaseValidator;
        private readonly PaymentStorage _paymentStorage;
        private readonly IPurchaseService _purchaseService;
        private readonly IEventAggregator _eventAggregator;
        private readonly SemaphoreSlim _restoring = new SemaphoreSlim(1);

        public PaymentService(LobbyService lobbyService, PurchaseValidator purchaseValidator, PaymentStorage paymentStorage,
            IPurchaseService purchaseService, IEventAggregator eventAggregator, ISocialService socialService)
        {
            _lobbyService = lobbyService;
            _purchaseValidator = purchaseValidator;
            _paymentStorage = paymentStorage;
            _purchaseService = purchaseService;
            _eventAggregator = eventAggregator;
        }

        /// <summary>
        /// The store took the player's money; the server's check follows.
        /// </summary>
        public event Action Purchased;

        public Task<bool> Initialize()
        {
            return _purchaseService.Initialize();
        }

        /// <summary>
        /// Buys a package of a price page. The outcome is on the PaymentInfo returned: Success once
        /// the server credited it, Cancelled when the player backed out, else Error and why.
        /// </summary>
        public async Task<PaymentInfo> Buy(ProductType productType, CurrencyInfoBase cost, TransactionSource transactionSource,
            PaymentType paymentType, ClientType clientType, long userDbId)
        {
            var paymentInfo = new PaymentInfo
            {
                ProductType = productType,
                ProductName = cost.productId,
                ProductCost = cost.cost.ToString(CultureInfo.InvariantCulture),
                UserDbId = userDbId
            };

            try
            {
                paymentInfo.TransactionId = await _lobbyService.StartPaymentAsync(productType, cost.productId, transactionSource, paymentType, clientType);
            }
            catch (Exception e)
            {
                Log.ErrorException("The server opened no transaction for " + paymentInfo, e);
                paymentInfo.Status = PaymentStatusV2.Error;
                paymentInfo.Error = PaymentError.InternalError;
                paymentInfo.ErrorDescription = e.Message;
                return paymentInfo;
            }

            return await Buy(paymentInfo, cost);
        }

        /// <summary>
        /// Buys a product for a transaction the server already opened (a personal offer's).
        /// </summary>
        public Task<PaymentInfo> Buy(ProductType productType, long transactionId, string productId, long userDbId)
        {
            return Buy(new PaymentInfo
            {
                ProductType = productType,
                ProductName = productId,
                TransactionId = transactionId,
                UserDbId = userDbId
            }, null);
        }

        private async Task<PaymentInfo> Buy(PaymentInfo paymentInfo, CurrencyInfoBase cost)
        {
            await _purchaseService.Purchase(paymentInfo);
            if (paymentInfo.Status != PaymentStatusV2.ReadyForConsume)
            {
                if (paymentInfo.Status != PaymentStatusV2.Cancelled)
                {
                    paymentInfo.Status = PaymentStatusV2.Error;
                }

                Log.Info("The store made no purchase: {0}", paymentInfo);
                return paymentInfo;
            }

            Purchased?.Invoke();

            // Kept until the server has answered, so a purchase whose answer is lost is restored.
            _paymentStorage.Add(paymentInfo, cost);
            await Validate(paymentInfo);
            return paymentInfo;
        }

        /// <summary>
        /// Whether payments of the player wait to be restored.
        /// </summary>
        public bool IsNeedRestore(long userDbId)
        {
            return _paymentStorage.GetPayments(userDbId).Count > 0;
        }

        /// <summary>
        /// Has the server check the player's kept payments again: a credited one is reported by
        /// PurchaseRestoredEvent, a refused one by PurchaseRestoreFailedEvent, and one still
        /// unanswered stays kept.
        /// </summary>
        public async Task Restore(long userDbId)
        {
            await _restoring.WaitAsync();
            try
            {
                foreach (var payment in _paymentStorage.GetPayments(userDbId))
                {
                    await Validate(payment.PaymentInfo);
                    if (payment.PaymentInfo.Status == PaymentStatusV2.Success)
                    {
                        _eventAggregator.SendMessage(new PurchaseRestoredEvent(payment.Cost, payment.PaymentInfo));
                    }
                    else if (payment.PaymentInfo.Error != PaymentError.EmptyPaymentResult)
                    {
                        _eventAggregator.SendMessage(new PurchaseRestoreFailedEvent(payment.PaymentInfo));
                    }
                }
            }
            finally
            {
                _restoring.Release();
            }
        }

        private async Task Validate(PaymentInfo paymentInfo)
        {
            var valid = await _purchaseValidator.Validate(paymentInfo, _purchaseService.GetVerificationData(paymentInfo));
            if (valid == null)
            {
                paymentInfo.Status = PaymentStatusV2.Error;
                paymentInfo.Error = PaymentError.EmptyPaymentResult;
                return;
            }

            _paymentStorage.Remove(paymentInfo);
            if (valid == false)
            {
                paymentInfo.Status = PaymentStatusV2.Error;
                paymentInfo.Error = PaymentError.VerificationFailed;
                return;
            }

            // Credited: the store may sell the product again.
            if (!await _purchaseService.Consume(paymentInfo))
            {
                Log.Error("The store was not told of the delivery of {0}", paymentInfo);
            }

            paymentInfo.Status = PaymentStatusV2.Success;
            paymentInfo.Error = PaymentError.None;
            _eventAggregator.SendMessage(new SaleEvent(paymentInfo));
        }
    }
}
