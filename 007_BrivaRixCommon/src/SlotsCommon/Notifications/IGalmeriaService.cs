namespace Slots.Common.Notifications
{
    /// <summary>
    /// The push and inbox service of the device.
    /// </summary>
    public interface IGalmeriaService
    {
        void Initialize();

        void Refresh();
    }
}
