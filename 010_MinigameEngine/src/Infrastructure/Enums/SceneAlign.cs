/*
 * Which scene dimensions get aligned: none, width, height or both.
 */
namespace MinigameEngine.Infrastructure.Enums
{
    public enum SceneAlign
    {
        None,
        Width,
        Height,
        Both,
    }
}
