/*
 * Lists the states a feature can be in. Disable is 0, so an unset FeatureStatus reads as Disable.
 */
namespace BrivaRix.Common.FeaturesChecker
{
    public enum FeatureStatus
    {
        Disable,
        DeveloperMode,
        Enable
    }
}
