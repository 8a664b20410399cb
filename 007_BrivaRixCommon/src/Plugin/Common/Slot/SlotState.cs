namespace Plugin.Common.Slot
{
    /// <summary>
    /// Whether the slot is in free spins or spins by itself.
    /// </summary>
    public class SlotState
    {
        private readonly ResponseWrapper _responseWrapper;

        public SlotState(ResponseWrapper responseWrapper)
        {
            _responseWrapper = responseWrapper;
        }

        public bool IsFreeSpins
        {
            get
            {
                return _responseWrapper.CurrentSpinsState == SpinsState.FreeSpins
                       || _responseWrapper.CurrentSpinsState == SpinsState.GiftInFreeGame;
            }
        }

        public bool IsAutoSpins
        {
            get { return _responseWrapper.CurrentSpinsState == SpinsState.AutoSpins; }
        }
    }
}
