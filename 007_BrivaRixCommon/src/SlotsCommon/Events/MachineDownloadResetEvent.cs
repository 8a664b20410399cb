namespace Slots.Common.Events
{
    public class MachineDownloadResetEvent
    {
    }
}
