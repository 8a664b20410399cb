/*
 * Per-popup settings holding a fade value, a close-event flag and two centering flags that shift
 * the popup when it is positioned.
 */
namespace BrivaRix.Common.Stages.Slot.SlotListeners
{
    public class PopupSlotConfig
    {
        /// <summary>
        /// A new config starts with a fade of 0.35, the close event on and both centering flags
        /// off.
        /// </summary>
        private float _fade = 0.35f;

        private bool _needSendCloseEvent = true;

        public float Fade
        {
            get
            {
                return this._fade;
            }

            set
            {
                this._fade = value;
            }
        }

        public bool NeedSendCloseEvent
        {
            get
            {
                return this._needSendCloseEvent;
            }

            set
            {
                this._needSendCloseEvent = value;
            }
        }

        public bool NeedCenterOverSlot { get; set; }

        public bool NeedCenterVertical { get; set; }
    }
}
