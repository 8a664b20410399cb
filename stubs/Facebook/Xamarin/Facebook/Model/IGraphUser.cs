// Stand-in for the Facebook SDK (Xamarin.Facebook), which this build cannot have: a user as a Graph request answers it.
namespace Xamarin.Facebook.Model
{
    public interface IGraphUser : IGraphObject
    {
        string Id { get; }
        string Name { get; }
        string FirstName { get; }
        string MiddleName { get; }
        string LastName { get; }
        string Link { get; }
        string Username { get; }
        string Birthday { get; }
    }
}
