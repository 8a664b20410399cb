using System;
using Evtero.SceneV2.Widgets;
using Slots.Common.Lobby.Model.Contests.Response;

namespace BrivaRix.Common.Screens.Contests.Data
{
    /// <summary>
    /// A past contest win of the player, with the button of its machine and the way to share it,
    /// which is null once it has been shared.
    /// </summary>
    public class ContestWinningHistoryItemData
    {
        private readonly Lazy<Button> _machineButton;

        public ContestWinningHistoryItemData(WinningHistoryItemDto dto, Lazy<Button> machineButton, Action share)
        {
            Dto = dto;
            _machineButton = machineButton;
            Share = share;
        }

        public WinningHistoryItemDto Dto { get; private set; }

        public Button MachineButton
        {
            get { return _machineButton.Value; }
        }

        public Action Share { get; private set; }
    }
}
