/*
 * Lists the daily bonus screen states, each tagged with a Value string.
 */
using Slots.Common.Helpers;

namespace BrivaRix.Common.Screens.DailyBonus
{
    public enum DailyBonusScreenStates
    {
        [Value("StartAnimation")]
        StartAnimation,

        [Value("StopAnimation")]
        StopAnimation,

        /// <summary>
        /// The Value strings need not match the member names, as here and below.
        /// </summary>
        [Value("PresCollect")]
        PressCollectButton,

        [Value("PresButtonSpin")]
        PressSpinButton
    }
}
