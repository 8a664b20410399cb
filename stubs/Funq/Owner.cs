// Stand-in for the Funq IoC container (not served): who disposes a resolved object.
namespace Funq
{
    public enum Owner
    {
        Container,
        External
    }
}
