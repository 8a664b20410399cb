using System;
using System.Globalization;
using System.Text;

namespace Slots.Common.Authentication.Flow
{
    /// <summary>
    /// Adds query arguments to an address: AppendArgument("a", 1) on "http://host/page" gives
    /// "http://host/page?a=1", and the next argument follows with '&amp;'. Values are escaped.
    /// </summary>
    public class UriQueryBuilder
    {
        private readonly StringBuilder _uri;
        private bool _hasQuery;

        public UriQueryBuilder(string uri)
        {
            _uri = new StringBuilder(uri ?? string.Empty);
            _hasQuery = _uri.ToString().Contains("?");
        }

        public UriQueryBuilder AppendArgument(string name, object value)
        {
            _uri.Append(_hasQuery ? '&' : '?');
            _hasQuery = true;
            _uri.Append(Uri.EscapeDataString(name)).Append('=')
                .Append(Uri.EscapeDataString(Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty));
            return this;
        }

        /// <summary>
        /// Appends the argument only when the condition holds.
        /// </summary>
        public UriQueryBuilder AppendArgumentIf(bool condition, string name, object value)
        {
            return condition ? AppendArgument(name, value) : this;
        }

        public string Build()
        {
            return _uri.ToString();
        }
    }
}
