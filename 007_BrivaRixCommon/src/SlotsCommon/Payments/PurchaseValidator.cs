using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using NLog;
using ServiceStack.Text;
using Slots.Common.Network;

namespace Slots.Common.Payments
{
    /// <summary>
    /// Has the game's server check a store purchase and credit it: the purchase's verification
    /// data goes as a form to the platform's payment callback, which answers whether it is valid.
    /// </summary>
    public class PurchaseValidator
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
        private static readonly HttpClient Http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        private readonly IUriResolver _uriResolver;

        /// <summary>
        /// Developer tools: the server's answer is lost, as if the connection failed, so the
        /// payment is kept to be restored.
        /// </summary>
        public static bool ConfirmPaymentShouldFail { get; set; }

        public PurchaseValidator(IUriResolver uriResolver)
        {
            _uriResolver = uriResolver;
        }

        /// <summary>
        /// True when the server credited the purchase, false when it refused it, null when no
        /// answer came (no connection, or not one it can read).
        /// </summary>
        public async Task<bool?> Validate(PaymentInfo paymentInfo, KeyValuePair<string, string>[] verificationData)
        {
            if (ConfirmPaymentShouldFail)
            {
                Log.Warn("Payment confirmation set to fail: {0}", paymentInfo);
                return null;
            }

            try
            {
                using (var response = await Http.PostAsync(_uriResolver.GetPaymentCallbackUri(), new FormUrlEncodedContent(verificationData)))
                {
                    var text = await response.Content.ReadAsStringAsync();
                    if (!response.IsSuccessStatusCode)
                    {
                        Log.Error("Payment callback answered {0}: {1}", (int)response.StatusCode, text);
                        return null;
                    }

                    var answer = JsonObject.Parse(text);
                    if (answer.Get<bool>("valid"))
                    {
                        return true;
                    }

                    Log.Error("The server refused the purchase: {0}. {1}", answer.Get("error"), paymentInfo);
                    return false;
                }
            }
            catch (Exception e)
            {
                Log.ErrorException("No answer from the payment callback for " + paymentInfo, e);
                return null;
            }
        }
    }
}
