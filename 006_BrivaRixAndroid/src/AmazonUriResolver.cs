/*
 * Builds the Amazon payment callback URI by appending a configured path to the resolver's
 * BasePath; no separator is inserted between the two.
 */
using Slots.Common.Config;
using Slots.Common.Network;

namespace BrivaRix.Android {
	public class AmazonUriResolver : RequestUriResolverBase {
		public AmazonUriResolver(DynamicConfig resolve)
			: base(resolve) {}

		public override string GetPaymentCallbackUri() {
			return BasePath + DynamicConfig.Get<string>("servers:payment_callback_url_amazon");
		}	
	}
}
