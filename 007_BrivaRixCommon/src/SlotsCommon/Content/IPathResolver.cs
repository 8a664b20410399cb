namespace Slots.Common.Content
{
    /// <summary>
    /// Where the platform keeps the files the game reads outside its packages, such as fonts.
    /// </summary>
    public interface IPathResolver
    {
        string[] Fonts { get; }
    }
}
