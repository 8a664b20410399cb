// Stand-in for the Funq IoC container (not served): how long a resolved object is kept.
namespace Funq
{
    public enum ReuseScope
    {
        Hierarchy,
        Container,
        None
    }
}
