using System;
using Slots.Common.Config;
using Slots.Common.Lobby.Model.InApp;

namespace BrivaRix.Common.Stages.Lobby.InApp
{
    /// <summary>
    /// Acts on an in-app message the player accepted. A link in the message names its action the
    /// way deep links do (a coupon token to collect, a target page to browse); otherwise the
    /// message's kind does: the email upsell asks for the email permission, offers and the
    /// marketing banner open the payment page, and other messages ask for the in-apps again.
    /// </summary>
    public class InAppMessageHandler
    {
        private const string CouponTokenKey = "coupon_token";
        private const string TargetUrlKey = "target_url";

        private readonly IBrowser _browser;

        public InAppMessageHandler(IBrowser browser)
        {
            _browser = browser;
        }

        public event Action OpenPaymentPage = delegate { };
        public event Action OpenInApp = delegate { };
        public event Action<string> GiveCoupon = delegate { };
        public event Action GetEmailPermission = delegate { };

        public void HandleMessage(MessageItem message)
        {
            var query = !string.IsNullOrEmpty(message.url) && message.url.Contains("?")
                ? DeeplinkingService.ParseQueryString(message.url)
                : null;
            string value;

            if (message.Action == MessageItem.MessageAction.AcceptGooglePlus)
            {
                GetEmailPermission();
            }
            else if (query != null && query.TryGetValue(CouponTokenKey, out value))
            {
                GiveCoupon(value);
            }
            else if (query != null && query.TryGetValue(TargetUrlKey, out value))
            {
                _browser.BrowseUri(value);
            }
            else if (message.Type == MessageItem.MessageType.Promotional || message.Type == MessageItem.MessageType.Marketing)
            {
                OpenPaymentPage();
            }
            else
            {
                OpenInApp();
            }
        }
    }
}
