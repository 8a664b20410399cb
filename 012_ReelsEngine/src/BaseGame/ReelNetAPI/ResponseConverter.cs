/*
 * Converts a response of one type into another by fetching the provider registered for that exact
 * input and output type pair and calling its ConvertObject.
 */
using System;

namespace ReelsEngine.BaseGame.ReelNetAPI
{
    public class ResponseConverter
    {
        private IProviderFactory providerFactory;

        public ResponseConverter(IProviderFactory providerFactory)
        {
            this.providerFactory = providerFactory;
        }

        public Tout Convert<Tin, Tout>(Tin response) 
        {
            var provider = providerFactory.GetProvider<Tin, Tout>();

            return provider.ConvertObject(response);
        }
    }
}
