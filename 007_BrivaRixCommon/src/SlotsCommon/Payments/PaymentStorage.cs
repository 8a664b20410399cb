using System.Collections.Generic;
using System.Linq;
using ServiceStack.Text;
using Slots.Common.DeviceInfo;
using Slots.Common.Lobby.Model.Payments;

namespace Slots.Common.Payments
{
    /// <summary>
    /// Keeps on the device the payments the store made until the server has credited them, so a
    /// purchase survives a lost answer or a closed game and can be restored later.
    /// </summary>
    public class PaymentStorage
    {
        private const string Key = "PendingPayments";

        private readonly IKeyValueStorage _storage;
        private readonly object _sync = new object();

        static PaymentStorage()
        {
            // A kept package is read back as the kind it was (coins, double XP, machine...): the
            // JSON names its class, which ServiceStack makes only from namespaces it is told of.
            JsConfig.AllowRuntimeTypeInTypesWithNamespaces.Add(typeof(CurrencyInfoBase).Namespace);
        }

        public PaymentStorage(IKeyValueStorage storage)
        {
            _storage = storage;
        }

        public void Add(PaymentInfo paymentInfo, CurrencyInfoBase cost)
        {
            lock (_sync)
            {
                var payments = Load();
                payments.RemoveAll(p => p.PaymentInfo.TransactionId == paymentInfo.TransactionId);
                payments.Add(new PendingPayment { PaymentInfo = paymentInfo, Cost = cost });
                _storage.Put(Key, payments);
            }
        }

        public void Remove(PaymentInfo paymentInfo)
        {
            lock (_sync)
            {
                var payments = Load();
                if (payments.RemoveAll(p => p.PaymentInfo.TransactionId == paymentInfo.TransactionId) > 0)
                {
                    _storage.Put(Key, payments);
                }
            }
        }

        /// <summary>
        /// The kept payments of one player, oldest first.
        /// </summary>
        public List<PendingPayment> GetPayments(long userDbId)
        {
            lock (_sync)
            {
                return Load().Where(p => p.PaymentInfo.UserDbId == userDbId).ToList();
            }
        }

        private List<PendingPayment> Load()
        {
            return _storage.Get<List<PendingPayment>>(Key) ?? new List<PendingPayment>();
        }
    }
}
