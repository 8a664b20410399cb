/*
 * Builds the Android payment callback URI by appending the "servers:payment_callback_url_android"
 * config value to BasePath.
 */
namespace BrivaRix.Android {
    using System;
    using Slots.Common.Config;
    using Slots.Common.Network;

    public class AndroidUriResolver : RequestUriResolverBase {
        #region Constructor	
        public AndroidUriResolver(DynamicConfig resolve)
            : base(resolve) {
        }
        #endregion

        public override string GetPaymentCallbackUri() {
            return this.BasePath + this.DynamicConfig.Get<String>("servers:payment_callback_url_android");
        }
    }
}
