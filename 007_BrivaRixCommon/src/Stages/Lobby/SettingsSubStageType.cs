/*
 * Lists the settings sub-stage kinds: Settings or AccountRestore.
 */
namespace BrivaRix.Common.Stages.Lobby
{
    public enum SettingsSubStageType
    {
        Settings,
        AccountRestore
    }
}
