/*
 * Identifies features by fixed integer codes, which IFeaturesChecker takes when reporting or
 * checking a feature's status.
 */
namespace BrivaRix.Common.FeaturesChecker
{
    /// <summary>
    /// Every member has an explicit value and the values skip numbers, so adding a member never
    /// shifts the others. Editing a value changes which feature that integer refers to.
    /// </summary>
    public enum FeatureType
    {
        TestFeature = 1, // used to check the service correctness at a client
        TutorialFeature = 5,
        Feature7 = 7,
        PayToUnlockMachine = 13,
        AccountRestoration = 17,
        PersonalOfferFeature = 20,
        SaContests = 21,
        MachineManagement = 22,
        NewRateUsTriggers = 31,
        PayToReplayBonusGame = 42,
        AutoSpin = 45,
        MegaWin = 46,
        BigWin = 53,
        FiveOfKind = 54,
        SuperBonusRespin = 55,
        HourlyAndSuperBonus = 61,
        TrButtonAnimation = 66,
        TRS = 67,
        MiniGameAfterPurchase = 72,
        GoldenRoom = 75,
        MysteryGiftGroupB = 85,
        MysteryGiftGroupC = 86,
        HouseBonus = 88,
        MarketingArea =93,
        SpecialAssets = 109
    }
}
