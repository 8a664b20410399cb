// Stand-in for the Funq IoC container (not served): what a registration is to its container.
namespace Funq
{
    public interface IRegistration
    {
        ReuseScope Reuse { get; }
        Owner Owner { get; }
    }
}
