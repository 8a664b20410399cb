/*
 * Converters from one type to another, with a non-generic marker base and a factory returning one
 * per type pair.
 */
namespace ReelsEngine.BaseGame.ReelNetAPI
{
    public interface IProvider
    {
    }

    public interface IProvider<Tin, Tout> : IProvider
    {
        Tout ConvertObject(Tin obj);
    }

    public interface IProviderFactory
    {
        IProvider<Tin, Tout> GetProvider<Tin, Tout>();
    }
}
