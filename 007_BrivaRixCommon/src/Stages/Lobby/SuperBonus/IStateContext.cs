/*
 * Holds the current SBR flow state and the callback, both settable.
 */
namespace BrivaRix.Common.Stages.Lobby.SuperBonus
{
    public interface IStateContext
    {
        ISBRPaymentFlowState RespinFlowState { get; set; }
        ISBRCallBack CallBack { get; set; }
    }
}
