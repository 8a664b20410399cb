/*
 * Two-valued enum separating Static behaviour from Dynamic behaviour.
 */
namespace MinigameEngine.Infrastructure.Enums
{
    public enum BehaviourType
    {
        Static,
        Dynamic
    }
}
