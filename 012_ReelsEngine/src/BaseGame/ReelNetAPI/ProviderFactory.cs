using System.Collections.Generic;

namespace ReelsEngine.BaseGame.ReelNetAPI
{
    public class ProviderFactory : IProviderFactory
    {
        /// <summary>
        /// Keyed by a 64-bit value built from the input and output type hashes, so each
        /// input/output type pair holds at most one provider.
        /// </summary>
        private Dictionary<ulong, IProvider> _map;

        public ProviderFactory()
        {
            _map = new Dictionary<ulong, IProvider>();
        }

        public IProvider<Tin, Tout> GetProvider<Tin, Tout>()
        {
            // Throws KeyNotFoundException when the pair was never registered, and returns null
            // when the stored provider does not implement IProvider with exactly these type
            // arguments.
            return _map[MakeHash<Tin, Tout>()] as IProvider<Tin, Tout>;
        }

        public void Register<Tin, Tout>(IProvider<Tin, Tout> provider)
        {
            // Dictionary.Add throws ArgumentException on a second registration for the same type
            // pair.
            _map.Add(MakeHash<Tin, Tout>(), provider);
        }

        private ulong MakeHash<Tin, Tout>()
        {
            var tIn = typeof(Tin);
            var tOut = typeof(Tout);

            // Input hash goes in the high 32 bits, output hash in the low 32. The output hash is
            // cast through uint so it is zero-extended and leaves the input hash in the high
            // bits intact.
            return (ulong)tIn.GetHashCode() << 32 | (ulong)(uint)tOut.GetHashCode();
        }
    }
}
