namespace Slots.Common
{
    /// <summary>
    /// An action a link that opened the game asks for, kept until a stage can carry it out.
    /// </summary>
    public abstract class DeepLinkItem
    {
    }
}
