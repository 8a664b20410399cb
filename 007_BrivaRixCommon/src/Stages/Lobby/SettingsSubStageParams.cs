/*
 * Parameters telling a settings sub-stage which sub-stage type to open; the type stays settable.
 */
namespace BrivaRix.Common.Stages.Lobby
{
    public class SettingsSubStageParams : StageParamsBase
    {
        public SettingsSubStageParams(SettingsSubStageType type)
        {
            Type = type;
        }

        public SettingsSubStageType Type { get; set; }
    }
}
