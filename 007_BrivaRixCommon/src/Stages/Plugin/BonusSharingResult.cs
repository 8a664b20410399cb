/*
 * Lists the outcomes of sharing a bonus: canceled, shared, or relogined to the social network.
 */
namespace BrivaRix.Common.Stages.Plugin
{
    public enum BonusSharingResult
    {
        Canceled,
        Shared,
        ReloginedToSocialNetwork
    }
}
