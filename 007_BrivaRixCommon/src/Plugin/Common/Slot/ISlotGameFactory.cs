using Slots.Common;

namespace Plugin.Common.Slot
{
    /// <summary>
    /// A factory whose machines a slot stage plays as slot games (GraphicsSlotGame).
    /// </summary>
    public interface ISlotGameFactory : IPluginFactory
    {
    }
}
