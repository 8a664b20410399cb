namespace Slots.Common.Content
{
    public abstract class PathResolverBase : IPathResolver
    {
        public abstract string[] Fonts { get; }
    }
}
