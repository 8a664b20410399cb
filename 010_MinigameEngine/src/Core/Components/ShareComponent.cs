/*
 * Keeps a share flag tied to an optional checkbox: clicks toggle the flag, and sharing messages
 * set both the flag and the checkbox's pressed state. If the given button is not a CheckBox, the
 * component still holds the flag but touches no widget, and Source is null.
 */
using Evtero.Scene;
using Evtero.SceneV2.Widgets;
using MinigameEngine.Core.Messaging;
using MinigameEngine.Infrastructure.Interface;
using MinigameEngine.Infrastructure.Messaging;

namespace MinigameEngine.Core.Components
{
    public class ShareComponent : IShareComponent
    {
        private readonly CheckBox _shareCheckbox;
        private bool _enable;

        public ShareComponent(AbstractButton btn)
        {
            // A button that is not a CheckBox gives null here. Every later use of the checkbox is
            // guarded against that.
            _shareCheckbox = btn as CheckBox;
            if (_shareCheckbox != null)
                _shareCheckbox.Clicked += _shareCheckbox_Clicked;
            Enable = false;
        }

        private void _shareCheckbox_Clicked()
        {
            // Flips the flag on each click without reading the checkbox's own state.
            IsShare = !IsShare;
        }

        public void Dispose()
        {
        }

        public bool IsShare { get; private set; }

        public SceneObject Source
        {
            get { return _shareCheckbox; }
        }

        public bool Enable
        {
            get { return _enable; }
            set
            {
                _enable = value;
                if (_shareCheckbox != null)
                    _shareCheckbox.IsTouchable = value;
            }
        }

        public void ProceedMessage(IMessageCore message)
        {
            var msg = message as ISharingMessage;
            if (msg != null)
            {
                // Setting Down from the message keeps the checkbox display in step with the flag.
                IsShare = msg.IsShare;
                if (_shareCheckbox != null)
                    _shareCheckbox.Down = msg.IsShare;
            }
        }
        public void Start()
        {

        }
    }
}
