namespace Slots.Common.Events
{
    public class SaleEvent
    {
    }
}
