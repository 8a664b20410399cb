/*
 * Holds the settings popup's outcome as a stage result; set at construction, read-only afterwards.
 */
using BrivaRix.Common.Screens.Popups;

namespace BrivaRix.Common.Stages.Lobby
{
    public class SettingsStageResult : StageResultBase
    {
        public SettingsStageResult(SettingsPopupResultType result)
        {
            Result = result;
        }

        public SettingsPopupResultType Result { get; private set; }
    }
}
