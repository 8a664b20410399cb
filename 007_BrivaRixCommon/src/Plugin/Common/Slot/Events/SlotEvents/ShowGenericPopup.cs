using ReelsEngine;

namespace Plugin.Common.Slot.Events.SlotEvents
{
    /// <summary>
    /// The slot asks the host to show a message with its title, lines and buttons; the slot waits on
    /// the awaiter until it is closed.
    /// </summary>
    public class ShowGenericPopup
    {
        public ShowGenericPopup(Awaiter awaiter, string title, string[] lines, string[] buttons)
        {
            Awaiter = awaiter;
            Title = title;
            Lines = lines;
            Buttons = buttons;
        }

        public Awaiter Awaiter { get; private set; }

        public string Title { get; private set; }

        public string[] Lines { get; private set; }

        public string[] Buttons { get; private set; }
    }
}
