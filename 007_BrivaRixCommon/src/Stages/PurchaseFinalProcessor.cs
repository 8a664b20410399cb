/*
 * Handles a finished payment. On success or partial success it reports price mismatches,
 * optionally shows a success popup, records a first purchase, raises the purchase-successful
 * application event and marks the session as paying. On failure it posts the error and shows one
 * of three popups chosen by error kind. Callers read GoldenRoomRequested and IsFirstPurchase after
 * awaiting ProcessPaymentStatus, since only that method sets them.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Popups;
using BrivaRix.Common.EventStreaming;
using Slots.Common;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Payments;

namespace BrivaRix.Common.Stages
{
    public class PurchaseFinalProcessor
    {
        private readonly IScreenFactory _screenFactory;
        private readonly IGameSession _gameSession;
        private readonly ApplicationEventsAggregator _applicationEventsAggregator;
        /// <summary>
        /// Overwritten on every successful payment from the aggregator's result flags, while a
        /// failed payment leaves the previous value.
        /// </summary>
        private bool _goldenRoomRequested;
	    /// <summary>
	    /// Only ever set to true, so once a first purchase is seen this instance keeps reporting
	    /// it.
	    /// </summary>
	    private bool _isFirstPurchase;

        private ISocialService _socialService;

        public PurchaseFinalProcessor(IScreenFactory screenFactory, IGameSession gameSession, ApplicationEventsAggregator applicationEventsAggregator, ISocialService socialService)
        {
            _screenFactory = screenFactory;
            _gameSession = gameSession;
            _applicationEventsAggregator = applicationEventsAggregator;
            _socialService = socialService;
        }

        public bool GoldenRoomRequested
        {
            get { return _goldenRoomRequested; }
        }

	    public bool IsFirstPurchase
	    {
			get { return _isFirstPurchase; }
	    }

		public async Task ProcessPaymentStatus(IViewContext viewContext, PaymentInfo paymentInfo, bool doNotShowTransactionSuccess = false)
        {
            if (paymentInfo.Status == PaymentStatusV2.Success || paymentInfo.Status == PaymentStatusV2.PartialSuccess)
            {

                
                double itemPriceFromIS;
                double itemPriceFromStore;

                // The invariant culture keeps "4.99" parsing the same on any device locale. If
                // either cost fails to parse, the mismatch check is silently skipped.
                if (double.TryParse(paymentInfo.ProductCost, NumberStyles.Any, CultureInfo.InvariantCulture, out itemPriceFromIS) && 
                    double.TryParse(paymentInfo.ProductCostInStore, NumberStyles.Any, CultureInfo.InvariantCulture, out itemPriceFromStore))
                {
                    // Flags a difference above 5% of the smaller price. For 4.99 against 5.49, the
                    // gap of 0.50 exceeds 0.2495, so the event is posted. For 4.99 against 5.10,
                    // the gap of 0.11 does not. This only reports and never stops processing.
                    if (Math.Abs(itemPriceFromIS - itemPriceFromStore) > Math.Min(itemPriceFromIS, itemPriceFromStore) * 0.05)
                    {
                        EventStream.PostEvent(new BrivaRixEventInfo(BrivaRixEventNames.PAYMENT_PAGE_IMPRESSION_FAIL)
                            .info( String.Format( "DifferenceInPrices {0}", paymentInfo.ProductName ) ));
                    }    
                }


                // The remaining success steps run only after this popup's ShowModal task
                // completes.
                if (!doNotShowTransactionSuccess)
                {
                    await ShowPurchaseSuccessfulPopup(viewContext);
                }

				// Must be read before payingUser is set true at the end of this branch, or the
				// current purchase would hide itself.
				if (!_gameSession.SessionInfo.payingUser)
				{
					_socialService.LogFBEvent( "First Time Purchase" );
					_isFirstPurchase = true;
				}

                var eventFlags = await _applicationEventsAggregator.RaiseEvent(ApplicationEventType.PurchaseSuccessful);
                // Awaited so the flag reflects what the event handlers returned for this purchase.
                _goldenRoomRequested = eventFlags.HasFlag(EventResultFlags.GoldenRoomRequested);

                _gameSession.SessionInfo.payingUser = true;
            }
            else
            {
                // Failures reuse the same event name as price mismatches, with the error name as
                // info.
                if (paymentInfo.Error != PaymentError.None) {
                    EventStream.PostEvent(new BrivaRixEventInfo(BrivaRixEventNames.PAYMENT_PAGE_IMPRESSION_FAIL)
                        .info(paymentInfo.Error.ToString()));
                }

                // PaymentError.None shows no popup. Any value not listed here throws
                // ArgumentOutOfRangeException, so a new PaymentError member needs a case.
                switch (paymentInfo.Error)
                {
                    case PaymentError.FraudControlBlocked:
                    case PaymentError.PaymentMethodFailure:
                    case PaymentError.CreditCardExpired:
                    case PaymentError.BankDeclined:
                    case PaymentError.SessionTimeout:
                    case PaymentError.ParameterError:
                    case PaymentError.CurrencyMismatch:
                    case PaymentError.InvalidAccount:
                    case PaymentError.CallWithLowerCase:
                    case PaymentError.InvalidObject:
                    case PaymentError.NoBankAssigned:
                    case PaymentError.RestrictedCountry:
                    case PaymentError.StoreFrontFailure:
                    case PaymentError.ItemAlreadyOwned:
                    case PaymentError.InternalError:
                    case PaymentError.VerificationFailed:
                    {
                        var popup =
                            (GenericPopup) await _screenFactory.PurchaseFailedPopup();
                        await viewContext.ShowModal(popup);
                        break;
                    }
                    // These outcomes show the in-progress popup rather than the failure popup.
                    case PaymentError.LocalPaymentPending:
                    case PaymentError.LocalPaymentSuccess:
                    case PaymentError.EmptyPaymentResult:
                    {
                        var popup =
                            (GenericPopup) await _screenFactory.PurchaseInProgressPopup();
                        await viewContext.ShowModal(popup);
                        break;
                    }
                    // These two errors lead to the store-update popup.
                    case PaymentError.LocalPaymentPendingUpdateStore:
                    case PaymentError.BillingUnavailable:
                    {
                        var popup = (GenericPopup) await _screenFactory.UpdateGooglePlayStorePopup();
                        await viewContext.ShowModal(popup);
                        break;
                    }
                    case PaymentError.None:
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// ProcessPaymentStatus calls this unless doNotShowTransactionSuccess is true. The explicit
        /// cast throws InvalidCastException if the factory returns something other than a
        /// GenericPopup.
        /// </summary>
        public async Task ShowPurchaseSuccessfulPopup(IViewContext viewContext)
        {
            var popup = (GenericPopup) await _screenFactory.PurchaseSuccessfulPopup();
            await viewContext.ShowModal(popup);
        }
    }
}
