using System;
using BrivaRix.Common.Managers.Contests;
using Evtero.SceneV2.Widgets;

namespace BrivaRix.Common.Screens.Contests.Data
{
    /// <summary>
    /// Another contest the player takes part in, with the button of its machine.
    /// </summary>
    public class ContestRunningItemData
    {
        private readonly Lazy<Button> _machineButton;

        public ContestRunningItemData(EnvolvedContest info, Lazy<Button> machineButton)
        {
            Info = info;
            _machineButton = machineButton;
        }

        public EnvolvedContest Info { get; private set; }

        /// <summary>
        /// Made the first time it is asked for.
        /// </summary>
        public Button MachineButton
        {
            get { return _machineButton.Value; }
        }
    }
}
