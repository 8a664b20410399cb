namespace Slots.Common.Analytics.EventStreaming
{
    public class SBR_EventInfo : EventInfo
    {
        public SBR_EventInfo(SBR_EventName eventName, Respin_dialog_action_id actionId, Respin_dialog_type_id typeId)
            : base(eventName.ToString())
        {
            AddArgument(actionId.ToString(), "respin_dialog_action_id");
            AddArgument(typeId.ToString(), "respin_dialog_type_id");
        }
    }
}
