using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Slots.Common;
using Slots.Common.Exceptions;
using Slots.Common.Network;

namespace BrivaRix.Common
{
    public class DeeplinkingService
    {
        private static readonly NLog.Logger Log = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Unanchored, so it matches anywhere in the unescaped string, not only at its start.
        /// </summary>
        private static Regex _fbUrlRegex = new Regex(@"fb\d+://authorize");
        private static Regex _redirectorUrlRegex = new Regex(@"brivarix://");

        private const string QUERY_KEY = "target_url=";

        private readonly Queue<DeepLinkItem> _links = new Queue<DeepLinkItem>();
        private readonly SemaphoreSlim _semaphoreSlim = new SemaphoreSlim(1);
        private const string TOKEN_PARAM_NAME = "coupon_token";
        private const string REFERRER_NAME = "referrer";
        private const string PRODUCT_NAME = "product";

        public DeeplinkingService()
        {
            
        }

        public void AppendLink(string url)
        {
            var parsedUrl = ParseQueryString(url);
            // A single URL can yield both items, and the gift item is queued first. The key alone
            // triggers it, so an empty coupon_token still enqueues a gift item.
            if (parsedUrl.Keys.Contains(TOKEN_PARAM_NAME))
            {
                _links.Enqueue(new GiftDeeplinkItem(parsedUrl[TOKEN_PARAM_NAME]));
            }

            if (parsedUrl.Keys.Contains(REFERRER_NAME))
            {
                string product = null;
                // product stays null when the URL has no product parameter.
                parsedUrl.TryGetValue(PRODUCT_NAME, out product);
                _links.Enqueue(new GclidDeeplinkItem(parsedUrl[REFERRER_NAME], product));
            }
        }

        public async void ProcessLinks(Func<DeepLinkItem, Task<bool>> processor)
        {
            // Serializes overlapping calls so two passes never dequeue at once; the finally block
            // always releases the slot.
            await _semaphoreSlim.WaitAsync();

            try
            {
                // Rejected items wait in this list instead of going straight back on the queue,
                // which would make the loop dequeue the same rejected item forever.
                var list = new List<DeepLinkItem>();
                while (_links.Count > 0)
                {
                    var item = _links.Dequeue();
                    var result = await processor(item);
                    if (!result)
                    {
                        list.Add(item);
                    }
                }

                foreach (var item in list)
                {
                    _links.Enqueue(item);
                }
            }
            catch (AppException ex)
            {
                Log.ErrorException("Processing deep links failed", ex);
            }
            finally
            {
                _semaphoreSlim.Release();
            }
        }

        public static Dictionary<string, string> ParseQueryString(string url)
        {
            var dictionary = new Dictionary<string, string>();

            if (url.Contains("?"))
            {
                // Only the text after the last '?' is parsed; without any '?' the whole string is
                // treated as the query.
                url = url.Substring(url.LastIndexOf('?') + 1);
            }

            foreach (string query in Regex.Split(url, "&"))
            {
                // Unescaping happens after splitting, so an escaped '&' or '=' does not split.
                // 'a=b=c' gives three parts and stores a with an empty value, and a repeated key
                // makes Add throw.
                var data = Regex.Split(query, "=").Select(Uri.UnescapeDataString).ToArray();

                if (data.Length == 2)
                {
                    dictionary.Add(data[0], data[1]);
                }
                else
                {
                    dictionary.Add(data[0], string.Empty);
                }
            }

            return dictionary;
        }

        public static string HandleUrl(Uri url)
        {
            string targetUrl = null;
            var urlStr = Uri.UnescapeDataString(url.ToString());

            if (_fbUrlRegex.IsMatch(urlStr))
            {
                var urlIndex = urlStr.IndexOf(QUERY_KEY);
                if (urlIndex > -1)
                {
                    urlIndex += QUERY_KEY.Length;
                    if (urlIndex < urlStr.Length)
                    {
                        var decodedUrl = urlStr.Substring(urlIndex);
                        targetUrl = decodedUrl;
                    }
                }
            }
            else if (_redirectorUrlRegex.IsMatch(urlStr))
            {
                targetUrl = urlStr;
            }

            // Null when neither pattern matches.
            return targetUrl;
        }
    }
}
